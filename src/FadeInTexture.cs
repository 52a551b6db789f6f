/*
 * Fades out and then destroys a sprite, together with its child sprites, after a collider tagged
 * Player enters its trigger. OnTriggerEnter2D sets entered. LateUpdate then waits until the
 * sprite's alpha is exactly 1 before switching to start. Update then lowers alpha every frame
 * until it reaches 0.1 or below.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider2D))]
[RequireComponent(typeof(SpriteRenderer))]
[RequireComponent(typeof(Rigidbody2D))]
public class FadeInTexture : MonoBehaviour
{
    /// <summary>
    /// Set by a Player contact and cleared once the fade is armed, so one contact starts the fade
    /// only once.
    /// </summary>
    private bool entered;
    private bool start;
    private SpriteRenderer sr;
    private SpriteRenderer[] childRenderers;
    public float fadingTime;

    void Start()
    {
        sr = GetComponent<SpriteRenderer>();
    }

    void LateUpdate()
    {
        if (entered)
        {
            if (sr.color.a == 1f)
            {
                entered = false;
                start = true;
            }
        }
    }

    void Update()
    {
        if (sr.color.a != 0f && start)
        {
            // With fadingTime 2 and 0.02 s frames, alpha drops 0.04 per frame, so from 1 it
            // reaches 0.1 or below after about 23 frames and the object is destroyed.
            if (sr.color.a <= 0.1)
            {
                sr.color = new Color(sr.color.r, sr.color.g, sr.color.b, 0f);
                Destroy(gameObject);
            }
            else
                sr.color = new Color(sr.color.r, sr.color.g, sr.color.b, sr.color.a - fadingTime * Time.deltaTime);

            int childCount = transform.childCount;
            for (int i = 0; i < childCount; i++)
            {
                SpriteRenderer child = transform.GetChild(i).GetComponent<SpriteRenderer>();
                // Each child takes the parent's colour and the parent's new alpha less one more
                // step, and is destroyed once its own alpha is at or below 0.1.
                if (child.color.a > 0.1f)
                    child.color = new Color(sr.color.r, sr.color.g, sr.color.b, sr.color.a - fadingTime * Time.deltaTime);
                else
                    Destroy(child.gameObject);
            }
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player")
            entered = true;
    }
}
