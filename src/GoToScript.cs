/*
 * Walks this character to FinishPos after the scene's dialogue starts closing, then fades the
 * black screen in and loads CutSceneFirst2. Start looks up a DialogueSys and a
 * VisibilityController in the scene. It plays this object's audio only when music is on.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GoToScript : MonoBehaviour
{
    AudioSource audio;
    public float FinishPos;
    public float speed;
    bool startMoving;
    private Transform myTrans;
    private Vector3 SpeedV;
    private Animator anim;

    private VisibilityController ui;
    bool started = false;
    DialogueSys sys;
    
	void Start ()
    {
        myTrans = GetComponent<Transform>();
        sys = FindObjectOfType<DialogueSys>();
        ui = FindObjectOfType<VisibilityController>();
        SpeedV = new Vector3(speed, 0, 0);
        anim = GetComponent<Animator>();
        audio = GetComponent<AudioSource>();
        if (MusicController.IsMusicOn()) 
        {
            audio.Play();
        }
    }

    public void StartToMove() 
    {
        startMoving = true;
        anim.SetTrigger("Walk");
       

    }

    void Update ()
    {
        if (startMoving)
        {
            myTrans.Translate(SpeedV * Time.deltaTime);
        }
        // Arrival is counted within 0.3 units, so one frame's step (speed times deltaTime) must
        // stay under 0.6. For example, speed 3 at 60 fps moves 0.05 per frame.
        if (Mathf.Abs(FinishPos - myTrans.position.x) < 0.3 && startMoving)
        {
            startMoving = false;
            StartCoroutine(ui.blackScreen.GetComponent<UIVisibilityController>().MakeVisible(BecameVisible));

        }
        // The started flag makes sure the walk begins once, even though IsClosing stays true
        // afterwards.
        if (!started && sys.IsClosing()) 
        {
            started = true;
            StartToMove();
        }
        

    }
    private void BecameVisible(bool end) 
    {
        audio.Stop();
        SceneManager.LoadScene("CutSceneFirst2");
    }

}
