/*
 * Holds the fixed catalog of eight collectible items, each with an English and Russian name and
 * description, in a static array that Awake fills. Because the array is static, every caller of
 * GetItem sees whatever the most recent Awake wrote, and it holds nulls until one has run. The
 * text of two entries depends on a saved flag. Once item 3 has been found, the note gains a remark
 * on the handwriting and the diary is replaced by its opened version with its entries.
 */
using UnityEngine;

/// <summary>
/// Plain data record whose fields are public and can be changed after construction. The constructor
/// takes the four strings in the order English name, Russian name, English description, Russian
/// description.
/// </summary>
public class Item
{
    public string name;
    public string nameRus;
    public string description;
    public string descriptionRus;

    public Item(string name, string nameR, string descr, string descrRus)
    {
        this.name = name;
        this.nameRus = nameR;
        this.description = descr;
        this.descriptionRus = descrRus;

    }
}
/// <summary>
/// Only Awake writes the catalog, so a scene needs one active ItemData before any item is looked
/// up.
/// </summary>
public class ItemData : MonoBehaviour
{



    /// <summary>
    /// The index is the item number also used in the item0 to item7 flags, and the array size fixes
    /// the valid range at 0 to 7.
    /// </summary>
    static Item[] itemsData = new Item[8];

    /// <summary>
    /// Entries are rebuilt on every Awake, so a flag saved since the last load takes effect when a
    /// new ItemData wakes.
    /// </summary>
    void Awake()
    {
        itemsData[0] = new Item("Rosa’s Ring","Кольцо Розы", "My wife’s wedding ring, which she lost.", "Обручальное кольцо моей жены, которое она потеряла.");
        itemsData[1] = new Item("Delation Note","Донос", "Hereby I declare that Rosaline Tate was convicted of sorcery and heresy. This witch lives in the hunter’s home to the south from the Central Market. ", "Сим заявляю, что Розалина Тейт  была уличена в колдовстве и ереси. Эта ведьма живет в доме охотника к югу от Центрального Рынка.");
        itemsData[2] = new Item("Mysterious Diary", "Таинственный Дневник", "A book in a leather cover, with a small pentagon socket in the center. The only inscription is a letter “A” in the lower corner. Despite how hard I tried, I couldn’t open it, as if like pages were glued together. ", "Книга в кожаном переплете, с небольшим пятигранным углублением в центре. Единственная надпись на обложке это красная буква “A” в нижнем углу. Как бы я ни старался, я не смог открыть ее, страницы как будто склеены.");
        itemsData[3] = new Item("Spell Book", "Книга заклинаний", "The first page inscription says: “Binding myself with the bonds of Spirit, I give myself away to the Family”. On one of the pages I can distinguish something like a human figure and the name “Richard”. The rest of the book is filled with mysterious texts and schemas.", "Надпись на первой странице гласит: “Связывая себя узами Духа, я отдаю себя Семье”. На одной из страниц можно различить нечто вроде человеческой фигуры и имя “Ричард”.  В остальном книга наполнена загадочными текстами и схемами.");
        itemsData[4] = new Item("Key", "Ключ", "Rich-looking key. It is clearly useful.", "Дорого обработаный ключ. Явно для чего-то нужен.");
        itemsData[5] = new Item("A Letter from a Friend", "Письмо от друга", " Today at the Market you asked me about that woman.I lied that I don’t know, I didn’t want to bring unnecessary attention in the crowded place.I see her often at the Market.Possibly, she lives somewhere nearby.We need to meet.I will take care of it.Wait. - Friend.", "Сегодня на Базаре Вы спрашивали меня о той женщине, но я солгал, что не знаю, не хотелось говорить об этом в людном месте. Я часто вижу ее на базаре. Возможно, она проживает где-то недалеко. Нам нужно встретиться. Я сам позабочусь об этом, жди. - Друг.");
        itemsData[6] = new Item("Rusty Arrow", "Ржавая стрела", "Similar to those I used before.", "Похожа на те, что я использовал раньше.");
        // Entry 7 is shown as found by ItemsLabelController from the hero's heart state rather
        // than from an item7 flag.
        itemsData[7] = new Item("Strange stone", "Странный камень", "Strange stone, emits soft red light, with him i feel myself stronger","Странный камень, излучает мягкий красный свет, с ним я чувствую себя сильнее. (+1 жизнь)");

        // The flag for item 3, the spell book, is checked after all eight entries exist, so it can
        // overwrite entries 1 and 2 with the longer texts. Without the flag the defaults stay.
        if (PlayerPrefs.GetInt("item" + 3, 0) == 1)
        {
            itemsData[1] = new Item("Delation Note", "Донос", "Hereby I declare that Rosaline Tate was convicted of sorcery and heresy. This witch lives in the hunter’s home to the south from the Central Market. (The handwriting is the same as the one in the Diary.) ", "Сим заявляю, что Розалина Тейт  была уличена в колдовстве и ереси. Эта ведьма живет в доме охотника к югу от Центрального Рынка. (Почерк такой же, что и в дневнике.)");
            itemsData[2] = new Item("Opened Mysterious Diary", "Открытый Таинственный Дневник", "First entry: Binding myself with the bonds of Spirit, I give myself away to the Family. It happened, oh God! I became one of them! I see the light, I hear how the world speaks to me! My new Father is such a wonderful and wise man. And my new Brothers and Sisters accepted me as their own… better than that. This is the best day in life. Today I died and I was born. The Penultimate Entry: How could she?! How could my own sister betray me? Betray Us? Why did he choose her? He couldn’t. This bitch bewitched him, I know that! And not just this. She left Us, her Family! Everyone of us was downcast when Father left because of the tragedy. And she abandoned us in such a hard time, when our enemies are everywhere. That cannot be forgiven. I will find her. The Last Entry: I know where she lives. They are married. She is hiding right under our foe’s nose. I was searching for three years and it seemed I was already ready to forgive them. But I met Father and he told me how everything really was. My childish grievances don’t matter anymore. It’s time for the real revenge.", "Первая запись: Связывая себя узами Духа, я отдаю себя семье. Это случилось, о Боже! Я стала одной из них я вижу свет, я слышу, как мир говорит со мной! Мой новый Отец такой замечательный и мудрый человек, и все мои новые Братья и Сестры приняли меня как родную… лучше, чем родную. Это лучший день в моей жизни. Сегодня я умерла и родилась. Предпоследняя запись: Как она могла? Как моя собственная сестра могла предать меня? Предать Нас?! Почему он выбрал её? Он не мог. Эта тварь приворожила его, я знаю! И не только это. Она оставила Нас, свою семью! Мы все пали духом, когда Отец ушел из - за случившейся трагедии, и она бросила нас в такое тяжкое время, когда мы повсюду окружены врагами! Этому нет прощения. Я найду ее. Последняя запись: Я знаю, где она живет. Они женаты. Она прячется прямо под носом у нашего врага. Я искала ее три года, и, кажется, я уже была готова простить их. Но я встретила Отца. И он рассказал мне, как все было на самом деле. Девчачьи обиды больше не имеют значения. Пришло время для настоящей мести.");
        }

    }

    /// <summary>
    /// Returns the shared entry, not a copy, so changes to its fields are seen by every later
    /// caller. An index outside 0 to 7 throws IndexOutOfRangeException, and before any Awake the
    /// result is null.
    /// </summary>
    public static Item GetItem(int index)
    {
        return itemsData[index];
    }
}
