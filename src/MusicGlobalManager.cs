/*
 * Keeps one music player alive across scene loads and stops it from playing alongside the level
 * music. The first instance to wake becomes the singleton and survives loads. Any later copy
 * destroys itself, restarts the kept player if needed and stops MusicLevelManager. Start also
 * stops level music, so a scene holding this object switches to this track.
 */
using UnityEngine;

public class MusicGlobalManager : MonoBehaviour
{
    private static MusicGlobalManager _instance;
    public static MusicGlobalManager instance
    {
        get
        {
            // If no Awake has registered an instance yet, the first one found in the scene is used
            // and kept across loads.
            if (_instance == null)
            {
                _instance = FindObjectOfType<MusicGlobalManager>();
                DontDestroyOnLoad(_instance.gameObject);
            }
            return _instance;
        }
    }

    private AudioSource Music;



    void Awake()
    {
        if (_instance == null)
        {
            _instance = this;
            Music = GetComponent<AudioSource>();
            if (!_instance.IsPlaying() && MusicController.IsMusicOn())
                Play();
            DontDestroyOnLoad(this);
        }
        else
        {
            if (this != _instance)
            {
                Destroy(gameObject);
                // The kept player resumes only if it is silent and music is on, so a track already
                // playing is not restarted.
                if (!_instance.IsPlaying() && MusicController.IsMusicOn())
                    _instance.Play();
                if (MusicLevelManager.IsSet())
                    MusicLevelManager.instance.Stop();
            }
        }
    }

    public static bool IsSet()
    {
        if (_instance != null)
            return true;
        else
            return false;
    }

    // Start is called before the first frame update
    void Start()
    {
        if (MusicLevelManager.IsSet())
            MusicLevelManager.instance.Stop();
        if (!_instance.IsPlaying() && MusicController.IsMusicOn())
            Play();
    }
    public void Play()
    {
        Music.Play();
    }

    public void Stop()
    {
        Music.Stop();
    }

    public bool IsPlaying()
    {
        return Music.isPlaying;
    }
}
