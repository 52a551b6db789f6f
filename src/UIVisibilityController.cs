/*
 * Fades this object's Text or Image in or out, and lets a coroutine caller wait for the fade to
 * finish. MakeVisible or MakeInvisible sets the direction flags, clears ended and then waits.
 * Update changes the alpha each frame until it reaches 1 or 0, then clears the flags and sets
 * ended. That releases the wait, which calls OnComplete with true.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class UIVisibilityController : MonoBehaviour
{
    private Image image;
    private Text text;
    private bool isText;
    private bool go;
    private bool makingV;
    private bool makingInV;
    [HideInInspector]
    public bool ended;

    void Start()
    {
        if (GetComponent<Image>() != null) { image = GetComponent<Image>(); }
        // When both components exist, the Text is the one that fades.
        if (GetComponent<Text>() != null) { isText = true; text = GetComponent<Text>(); }
    }

    void Update()
    {
        if (go)
        {
            // If both directions are pending, the fade-in branch runs first.
            if (makingV)
            {
                if (isText)
                {
                    if (text.color.a < 1)
                    {
                        // Alpha changes by deltaTime / 2.5 each frame, so a full fade lasts about
                        // 2.5 seconds. At 60 fps each step is about 0.0067, which is roughly 150
                        // frames.
                        text.color = new Color(text.color.r, text.color.g, text.color.b, text.color.a + Time.deltaTime / 2.5f);
                        return;
                    }
                }
                if (!isText)
                {
                    if (image.color.a<1)
                    {
                        image.color = new Color(image.color.r,image.color.g,image.color.b, image.color.a+ Time.deltaTime/ 2.5f);
                        return;
                    }
                }
                // This is reached on the first frame where alpha is already at or past the target,
                // because each return above skips it until then.
                makingV = false;
                go = false;
                ended = true;
            }
            else if (makingInV)
            {
                if (isText)
                {
                    if (text.color.a > 0)
                    {
                        text.color = new Color(text.color.r, text.color.g, text.color.b, text.color.a - Time.deltaTime / 2.5f);
                        return;
                    }
                }
                if (!isText)
                {
                    if (image.color.a > 0)
                    {
                        image.color = new Color(image.color.r, image.color.g, image.color.b, image.color.a - Time.deltaTime / 2.5f);
                        return;
                    }
                }
                makingInV = false;
                go = false;
                ended = true;
            }
        }
        
    }
    public IEnumerator MakeInvisible(System.Action<bool> OnComplete)
    {
        go = true;
        makingInV = true;
        ended = false;
        yield return new WaitUntil(() => ended);
        OnComplete(ended);
        
    }
    public IEnumerator MakeVisible(System.Action<bool> OnComplete)
    {
        go = true;
        makingV = true;
        ended = false;
        yield return new WaitUntil(() => ended);
        OnComplete(ended);

    }
}
