/*
 * Watches for the Player once a tutorial trigger has set isTouched. Entering then hides Canvas;
 * leaving shows Canvas, activates spring and deactivates every object in colls. The static current
 * is how ColliderTutorialEvent reaches it.
 */
using UnityEngine;

public class AllCollider : MonoBehaviour
{
    public GameObject Canvas;
    public GameObject spring;
    private BoxCollider2D my;
    [HideInInspector]
    public bool isTouched;
    public BoxCollider2D[] colls;
    /// <summary>
    /// Set in Start, so the last instance to start is the one other scripts reach.
    /// </summary>
    public static AllCollider current;
    void Start()
    {
        current = this;
        my = GetComponent<BoxCollider2D>();
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            if (isTouched)
            {
                Canvas.SetActive(false);
            }
            
        }
    }
    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            if (isTouched) 
            {
                Canvas.SetActive(true);
                spring.SetActive(true);
                foreach (var coll in colls) 
                {
                    coll.gameObject.SetActive(false);
                }
            }
        }
    }
}
