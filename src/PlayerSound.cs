/*
 * Gives the player three separate AudioSources, one each for the jump, hit and death clips, all
 * created in Start. Each Play method plays its source only when MusicController.IsSoundOn is true,
 * and a jump sound does not cut off a hit or death sound.
 */
using UnityEngine;

public class PlayerSound : MonoBehaviour {

	public AudioClip jump;
	public AudioClip hit;
	public AudioClip die;

	private AudioSource jumpAudio;
	private AudioSource hitAudio;
	private AudioSource dieAudio;

	public static PlayerSound current;

	void Start () {
        current = this;

        jumpAudio = gameObject.AddComponent<AudioSource>();
        jumpAudio.loop = false;
        jumpAudio.clip = jump;

        hitAudio = gameObject.AddComponent<AudioSource>();
        hitAudio.loop = false;
        hitAudio.clip = hit;

        dieAudio = gameObject.AddComponent<AudioSource>();
        dieAudio.loop = false;
        dieAudio.clip = die;
	}
	
	public void PlayJump () {
        if (MusicController.IsSoundOn())
            jumpAudio.Play ();
	}
    public void PlayHit()
    {
        if (MusicController.IsSoundOn())
            hitAudio.Play();
    }
    public void PlayDie()
    {
        if (MusicController.IsSoundOn())
            dieAudio.Play();
    }
}
