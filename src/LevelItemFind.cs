/*
 * Shows a pop-up for an item picked up during a level, with its sprite and localized text, and
 * pauses the game while it is open.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelItemFind : MonoBehaviour
{
	
	public Sprite[] itemsSprites;
	public static LevelItemFind current;
	public Text nameText, descriptText;
	public Image image;
	public GameObject itemGUI;

	void Awake() {
		current = this;
	}

	/// <summary>
	/// num indexes both itemsSprites and the item catalog, so the sprite order must match the item
	/// numbers 0 to 7.
	/// </summary>
	void loadData(int num) {
		image.sprite = itemsSprites[num];

		Item item = ItemData.GetItem(num);
		if(PlayerPrefs.GetString("Language").Equals("RUS"))
		{
			nameText.text = item.nameRus;
			descriptText.text = item.descriptionRus;
		}
		else
		{nameText.text = item.name;
		descriptText.text = item.description;
		}

	}

   public  void CloseMenu()
	{
		itemGUI.SetActive(false);
		if (ButtonControle.current != null)
		{
			ButtonControle.current.blackScreen.SetActive(false);
		}
		Time.timeScale=1;
	}
    public  void OpenMenu(int num)
	{
		itemGUI.SetActive(true);
		if (ButtonControle.current != null)
		{
			ButtonControle.current.blackScreen.SetActive(true);
		}
		loadData(num);
		Time.timeScale = 0;
	}
}
