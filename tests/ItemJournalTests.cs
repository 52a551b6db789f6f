/*
 * Checks finding items and the item journal. The first test plays a cut scene that, in its third
 * second, saves item3, shows the found card with time stopped, and names it Spell Book. The
 * journal built by Journal then lights that picture and moves the cursor onto it. The second test
 * checks that the journal hides unfound items, lights item 7 once fourHeart is set, and shows
 * names and descriptions in Russian when that language is saved.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ItemJournalTests : GameTest {
	ItemsLabelController journal;

	/// <summary>The menu's item journal: eight item pictures in a row, a cursor and the texts.</summary>
	void Journal() {
		Scenes.Add<ItemData>("ItemData");
		journal = Scenes.Add<ItemsLabelController>("ItemsLabel");
		journal.items = Enumerable.Range(0, 8).Select(i => {
			var logo = Scenes.Add<Image>("Item" + i, journal.transform);
			// The pictures sit at x = 0 to 7, so the cursor's position tells which item it points
			// to.
			logo.transform.position = new Vector3(i, 0, 0);
			return logo.gameObject;
		}).ToArray();
		journal.cursor = Scenes.Obj("Cursor", journal.transform);
		journal.cursor.SetActive(false);
		journal.name = Scenes.Add<Text>("Name", journal.transform);
		journal.description = Scenes.Add<Text>("Description", journal.transform);
	}

	Color Logo(int i) {
		return journal.items[i].GetComponent<Image>().color;
	}

	[Fact]
	public void CutSceneFindsTheSpellBookShowsItPausedAndTheJournalListsIt() {
		LevelItemFind found = null;
		Load(() => {
			Scenes.Add<ItemData>("ItemData");
			var cut = Scenes.Add<CutSceneSecondController1>("CutScene");
			var black = Scenes.Add<Image>("Black");
			black.color = Color.black;
			black.gameObject.AddComponent<UIVisibilityController>();
			cut.blackScreen = black.gameObject;
			var dialogue = Scenes.Add<DialogueSys>("Dialogue");
			dialogue.gameObject.AddComponent<Animator>();
			dialogue.speakersNames = new string[0];
			cut.dialog = dialogue.gameObject;
			found = Scenes.Add<LevelItemFind>("ItemFound");
			found.itemsSprites = Enumerable.Range(0, 8).Select(i => new Sprite()).ToArray();
			found.nameText = Scenes.Add<Text>("Name");
			found.descriptText = Scenes.Add<Text>("Description");
			found.image = Scenes.Add<Image>("Picture");
			found.itemGUI = Scenes.Obj("ItemLabel");
			found.itemGUI.SetActive(false);
		});
		// Two seconds in the card is still hidden; it appears within the third second.
		Engine.Run(2);
		Assert.False(found.itemGUI.activeSelf);
		Engine.Run(1);
		Assert.Equal(1, PlayerPrefs.GetInt("item3"));
		Assert.True(found.itemGUI.activeSelf);
		Assert.Equal("Spell Book", found.nameText.text);
		Assert.Same(found.itemsSprites[3], found.image.sprite);
		Assert.Equal(0, Time.timeScale);
		found.CloseMenu();
		Assert.False(found.itemGUI.activeSelf);
		Assert.Equal(1, Time.timeScale);

		Load(Journal);
		// Found items are drawn white, unfound ones black.
		Assert.Equal(Color.white, Logo(3));
		Assert.Equal(Color.black, Logo(0));
		journal.chooseItem(3);
		Assert.Equal("Spell Book", journal.name.text);
		Assert.True(journal.cursor.activeSelf);
		Assert.Equal(new Vector3(3, 0, 0), journal.cursor.transform.position);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void JournalShowsOnlyFoundItemsInTheLanguageAndLightsTheStoneOnceTheHeartIsOpened() {
		Load(Journal);
		journal.OpenLabel();
		// With nothing found, opening leaves the name empty, and choosing an unfound item shows no
		// cursor.
		Assert.Equal("", journal.name.text);
		Assert.False(journal.cursor.activeSelf);
		journal.chooseItem(7);
		Assert.False(journal.cursor.activeSelf);
		Assert.Equal(Color.black, Logo(7));
		PlayerPrefs.SetInt("fourHeart", 1);
		// One frame after the key is set is enough for the picture to turn white.
		Engine.Frame();
		Assert.Equal(Color.white, Logo(7));
		PlayerPrefs.SetInt("item3", 1);
		Engine.Frame();
		Assert.Equal(Color.white, Logo(3));

		PlayerPrefs.SetString("Language", "RUS");
		PlayerPrefs.SetInt("item0", 1);
		PlayerPrefs.SetInt("item1", 1);
		PlayerPrefs.SetInt("item3", 1);
		// Rebuilt with Russian saved and items 0, 1 and 3 found, so opening shows item 0's Russian
		// name.
		Load(Journal);
		journal.OpenLabel();
		Assert.Equal("Кольцо Розы", journal.name.text);
		journal.chooseItem(1);
		Assert.EndsWith("(Почерк такой же, что и в дневнике.)", journal.description.text);
	}
}
