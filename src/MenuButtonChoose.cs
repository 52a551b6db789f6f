/*
 * Highlights one of three menu tab buttons. Each click handler gives its own button spriteChosen
 * and the other two defaultSprite, so exactly one tab looks selected.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuButtonChoose : MonoBehaviour
{
    public Sprite spriteChosen;
    public Sprite defaultSprite;

    public Button achBut;
    public Button upgBut;
    public Button itemBut;
    void Start()
    {
        achBut.onClick.AddListener(achClick);
        upgBut.onClick.AddListener(upgClick);
        itemBut.onClick.AddListener(itemClick);
    }

    private void upgClick()
    {
        upgBut.GetComponent<Image>().sprite = spriteChosen;
        achBut.GetComponent<Image>().sprite = defaultSprite;
        itemBut.GetComponent<Image>().sprite = defaultSprite;
    }
    private void achClick()
    {
        achBut.GetComponent<Image>().sprite = spriteChosen;
        upgBut.GetComponent<Image>().sprite = defaultSprite;
        itemBut.GetComponent<Image>().sprite = defaultSprite;
    }
    private void itemClick()
    {
        achBut.GetComponent<Image>().sprite = defaultSprite;
        upgBut.GetComponent<Image>().sprite = defaultSprite;
        itemBut.GetComponent<Image>().sprite = spriteChosen;
    }

    /// <summary>
    /// Disabling resets the highlight to the upgrade tab, so that tab appears selected when the
    /// menu is shown again.
    /// </summary>
    private void OnDisable()
    {
        upgBut.GetComponent<Image>().sprite = spriteChosen;
        achBut.GetComponent<Image>().sprite = defaultSprite;
        itemBut.GetComponent<Image>().sprite = defaultSprite;
    }
}
