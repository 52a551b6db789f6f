/*
 * Hides its own object once the Image on it reaches an alpha of exactly zero, checked every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class AlphaActiveFalse : MonoBehaviour {

    Image image;

	void Start () {
        image = GetComponent<Image>();
	}
	
	void Update () {
	    if (image.color.a == 0)
        {
            gameObject.SetActive(false);
        }
	}
}
