/*
 * Shows a sign sprite with a language-specific message while the player is inside this object's 2D
 * trigger, and hides all of it on exit. Start hides everything first. Only colliders tagged Player
 * count, and RUS is chosen when the saved Language is RUS, otherwise EN.
 */
using UnityEngine;

public class MessageLangController : MonoBehaviour {

    [SerializeField]
    private GameObject RUS;
    [SerializeField]
    private GameObject EN;
    private SpriteRenderer sr;

	// Use this for initialization
	void Start () {
        sr = GetComponent<SpriteRenderer>();
        sr.enabled = false;
        RUS.SetActive(false);
        EN.SetActive(false);
	}

    void OnTriggerEnter2D ( Collider2D other )
    {
        if (other.tag.Equals("Player"))
        {
            sr.enabled = true;
            if (PlayerPrefs.GetString("Language").Equals ("RUS")) {
                RUS.SetActive(true);
                EN.SetActive(false);
            } else {
                EN.SetActive(true);
                RUS.SetActive(false);
            }
        }
    }

    void OnTriggerExit2D ( Collider2D other )
    {
        if (other.tag.Equals("Player"))
        {
            sr.enabled = false;
            EN.SetActive(false);
            RUS.SetActive(false);
        }
    }
}
