/*
 * Drives an Animator with scroll triggers and shows or hides two groups of button objects.
 * LeftScroll fires Left and clears any pending Drag trigger, while RightScroll and ShowRight both
 * set Drag, so Drag stays armed until the next left scroll. Start caches the Animator, so it must
 * run before any scroll call.
 */
using UnityEngine;
using UnityEngine.UI;

public class CameraAnimation : MonoBehaviour {
    public GameObject[] LeftButtons;
    public GameObject[] RightButtons;
    private Animator anim;
    // Use this for initialization
    void Start () {
        anim = GetComponent<Animator>();
    }


    public void LeftScroll() {
        anim.SetTrigger("Left");
        ResetDrag();
    }
    public void RightScroll() {
        anim.SetTrigger("Right");
        Drag();
    }

    public void Drag() {
        anim.SetTrigger("Drag");
    }
    public void ResetDrag()
    {
        anim.ResetTrigger("Drag");
    }

    public void HideLeft() {
        foreach (var v in LeftButtons)
        {
            v.SetActive(false);
        }
            
    }

    public void HideRight()
    {
        foreach (var v in RightButtons)
        {
            v.SetActive(false);
        }
            
    }

    public void ShowLeft()
    {
        foreach (var v in LeftButtons)
        {
            v.SetActive(true);
        }
    }

    public void ShowRight()
    {
        foreach (var v in RightButtons)
        {
            v.SetActive(true);
        }
        Drag();
    }
}
