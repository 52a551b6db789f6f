/*
 * When the player enters while Player.current's sprite is not flipped on x, shows the tutorial
 * canvas, disables this trigger so it fires once, and pauses scaled time.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class WaterTutorial : MonoBehaviour
{
    [SerializeField]
    private GameObject Canvas;
    private BoxCollider2D my;

    private void Start()
    {
        my = GetComponent<BoxCollider2D>();
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Player") && !Player.current.mySpriteRenderer.flipX)
        {
            Canvas.SetActive(true);
            my.enabled = false;
            Time.timeScale = 0;
        }
    }
}
