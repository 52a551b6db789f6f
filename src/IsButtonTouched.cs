/*
 * Plays the attached AudioSource on each click of the Button on the same object, but only while
 * sound is switched on.
 */
using UnityEngine;
using UnityEngine.UI;

public class IsButtonTouched : MonoBehaviour
{
    Button b;
    AudioSource asc;
    void Start()
    {
        asc = GetComponent<AudioSource>();
        b = GetComponent<Button>();
        b.onClick.AddListener(PlaySound);
    }

    public void PlaySound()
    {
        if (MusicController.IsSoundOn())
            asc.Play();
    }
}
