/*
 * When the Player enters, marks AllCollider.current as touched, then asks scr to enable reverse or
 * click depending on isReverse.
 */
using UnityEngine;

public class ColliderTutorialEvent : MonoBehaviour
{
    public ReverseTutorialScript scr;
    public bool isReverse = false;

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            // Needs an AllCollider whose Start has already run, or current is null.
            AllCollider.current.isTouched = true;
            if (isReverse)
            {
                this.CallReverse();
            }
            else
            {
                CallClick();
            }
        }
    }


    public void CallReverse()
    {
        scr.EnableReverse();
    }
    public void CallClick()
    {
        scr.EnableClick();
    }
}
