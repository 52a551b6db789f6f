/*
 * When the Player enters, shows Canvas, disables its own collider so it fires once, and pauses
 * time.
 */
using UnityEngine;

public class FirstReverse : MonoBehaviour
{
    public GameObject Canvas;
    public GameObject second;
    /// <summary>
    /// Static, so every instance shares it: only the first FirstReverse triggered while the app
    /// runs activates second.
    /// </summary>
    private static bool isReversed = false;

    private BoxCollider2D my;
    // Start is called before the first frame update
    void Start()
    {
        my = GetComponent<BoxCollider2D>();
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            Canvas.SetActive(true);            
            my.enabled = false;
            Time.timeScale = 0;
            if (!isReversed) 
            {
                second.SetActive(true);
            }
            isReversed = true;
        }
    }
}
