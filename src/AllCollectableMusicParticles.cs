/*
 * Plays pickup sound effects through one shared AudioSource taken from the same object, reached by
 * other scripts through the static current set in Start. Each Play method puts its clip on that
 * source and plays it only when the clip is assigned and MusicController.IsSoundOn returns true,
 * so a new call cuts off any clip still playing.
 */
using UnityEngine;

public class AllCollectableMusicParticles : MonoBehaviour {

	public AudioClip spellSound;
	public AudioClip goldSound;
	public AudioClip heartSound;
	public AudioClip powerSound;
    public AudioClip chainSound;
	public AudioClip bombSound;

	private AudioSource aus;

	public static AllCollectableMusicParticles current;

	void Start () {
        // Set in Start rather than Awake, so a caller that runs before this Start still sees the
        // previous instance or null.
        current = this;

        aus = GetComponent<AudioSource>();
	}

	public void PlaySpellParticle ()
	{
		if (spellSound && MusicController.IsSoundOn())
		{
			aus.clip = spellSound;
			aus.Play ();
		}
	}

	public void PlayGoldParticle ()
	{
		if (goldSound && MusicController.IsSoundOn())
		{
			aus.clip = goldSound;
			aus.Play ();
		}
	}

	public void PlayPowerParticle ()
	{
		if (powerSound && MusicController.IsSoundOn())
		{
			aus.clip = powerSound;
			aus.Play ();
		}
	}

	public void PlayHeartParticle ()
	{
		if (heartSound && MusicController.IsSoundOn())
		{
			aus.clip = heartSound;
			aus.Play ();
		}
	}

    public void PlayChainSound()
    {
        if (chainSound && MusicController.IsSoundOn())
        {
            aus.clip = chainSound;
            aus.Play();
        }
    }

	public void PlayBombSound ()
	{
	}
}
