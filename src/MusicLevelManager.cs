/*
 * Plays level music from Clips and mirrors MusicGlobalManager's singleton handling, so only one of
 * the two players runs. The first instance persists across loads. A duplicate destroys itself,
 * calls Play on the kept instance and stops the global music. Start also stops the global music
 * before playing.
 */
using UnityEngine;

public class MusicLevelManager : MonoBehaviour
{
    private static MusicLevelManager _instance;
    public static MusicLevelManager instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<MusicLevelManager>();
                DontDestroyOnLoad(_instance.gameObject);
            }
            return _instance;
        }

    }

    private AudioSource Music;
    public AudioClip[] Clips;

    void Awake()
    {
        if (_instance == null)
        {
            _instance = this;
            Music = GetComponent<AudioSource>();
            // Unlike MusicGlobalManager, Play here is not guarded by IsPlaying, so when music is
            // on, each duplicate Awake and each Start restarts the music on a newly chosen clip.
            if (MusicController.IsMusicOn())
                Play();
            DontDestroyOnLoad(this);
        }
        else
        {
            if (this != _instance)
            {
                Destroy(gameObject);
                if (MusicController.IsMusicOn())
                    _instance.Play();
                if (MusicGlobalManager.IsSet())
                    MusicGlobalManager.instance.Stop();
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
        if (MusicGlobalManager.IsSet())
            MusicGlobalManager.instance.Stop();
        if (MusicController.IsMusicOn())
            Play();
    }
    public void Pause()
    {
        Music.Pause();
    }
    public void Resume()
    {
        // Resume unpauses only while music is switched on, so a track stays paused while music is
        // off.
        if (MusicController.IsMusicOn())
            Music.UnPause();
    }
    public void Play()
    {
        // Random.Range with ints excludes the upper bound, so with 3 clips the index is 0, 1 or 2.
        int clipIndex = Random.Range(0, Clips.Length);


        Music.clip = Clips[clipIndex];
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
