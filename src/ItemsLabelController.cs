/*
 * Shows the item collection screen. Each slot's icon is blacked out until its item is found, and
 * choosing a found slot shows its localized name and description with a cursor over it. Slots 0 to
 * 6 take their found state from the item flags and slot 7 from the hero's heart state. Update
 * re-reads these states on a timer, so items found while the screen is open appear.
 */
using UnityEngine;
using UnityEngine.UI;
public class ItemsLabelController : MonoBehaviour
{

    bool[] itemsFound;
    public GameObject[] items;
    Image[] itemsLogos;
    public GameObject cursor;
    public Text name, description;

    void Start()
    {
        itemsFound = new bool[items.Length];
        itemsLogos = new Image[items.Length];
        // The loop stops before the last slot, which is handled separately at index 7, so the code
        // expects exactly eight slots in items.
        for (int i = 0; i < items.Length-1; i++)
        {
            itemsLogos[i] = items[i].GetComponent<Image>();
            if (PlayerPrefs.GetInt("item" + i, 0) == 1)
            {
                itemsFound[i] = true;
            }
            else
            {
                itemsLogos[i].color = new Color(0, 0, 0, 1f);
            }
        }
        itemsLogos[7] = items[7].GetComponent<Image>();
        if (HeroStats.IsHeartOpened())
        {
            itemsFound[7] = true;
        }
        else
        {
            itemsLogos[7].color = new Color(0, 0, 0, 1f);
        }
    }
    void CheckItems()
    {
        for (int i = 0; i < items.Length - 1; i++)
        {
            if (PlayerPrefs.GetInt("item" + i, 0) == 1)
            {
                itemsFound[i] = true;
                itemsLogos[i].color = new Color(1, 1, 1, 1f);
            }
            else
            {
                itemsLogos[i].color = new Color(0, 0, 0, 1f);
            }
        }
        itemsLogos[7] = items[7].GetComponent<Image>();
        if (HeroStats.IsHeartOpened())
        {
            itemsFound[7] = true;
            itemsLogos[7].color = new Color(1, 1, 1, 1f);
        }
        else
        {
            itemsLogos[7].color = new Color(0, 0, 0, 1f);
        }
    }

    /// <summary>
    /// Slots not found yet are ignored, leaving the previous text and cursor in place.
    /// </summary>
    public void chooseItem(int it)
    {
        
        if (itemsFound[it])
        {
            Item item = ItemData.GetItem(it);

            if (PlayerPrefs.GetString("Language").Equals("RUS"))
            {
                name.text = item.nameRus;
                description.text = item.descriptionRus;
            }
            else
            {
                name.text = item.name;
                description.text = item.description;
            }
            cursor.SetActive(true);
            cursor.transform.position = items[it].transform.position;
        }
    }

    /// <summary>
    /// Opening shows slot 0 only. If it is not found yet, the panel starts blank even when other
    /// items are found.
    /// </summary>
    public void OpenLabel()
    {
        if (PlayerPrefs.GetInt("item" + 0, 0) == 1)
        {
            chooseItem(0);
        }
        else
        {
            name.text = string.Empty;
            description.text = string.Empty;
            cursor.SetActive(false);
        }

    }

	float checkPeriod;
	float timeToCheck;
	/// <summary>
	/// Counts timeToCheck down by frame time and refreshes when it reaches zero. With checkPeriod
	/// left at its default of zero, the refresh runs every frame.
	/// </summary>
	void Update()
	{
		if (timeToCheck > 0)
		{
			this.timeToCheck -= Time.deltaTime;
		}
		else
		{
			this.CheckItems();
			this.timeToCheck = this.checkPeriod;
		}
	}
}
