/*
 * Shows a conversation one entry per step: OpenDialogue fires the Open trigger and shows step 0,
 * and each mouse release or ClickNext call moves to the next step. For each step the camera's x
 * and y are set to the speaker's position, 0.3 higher, and its z is kept. The name and speech
 * texts come from the Russian arrays when the Language preference is RUS. After the last name it
 * closes, and StartDialogue calls back once closing is set.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class DialogueSys : MonoBehaviour {
    private Animator myAnim;
    public Transform[] speakersPositions;
    public string[] speakersNames;
    public string[] speakersRusNames;
    public string[] speakersSpeeches;
    public string[] speakersRusSpeeches;
    public GameObject cam;
    public Text speech;
    public Text name;

    private int dialogStep;

    private bool opened;
    private bool closing;

    void Start () 
    {
        myAnim = GetComponent<Animator>();
	}
	
	void Update () 
    {
		// Clicks count only after SetOpenedTrue has been called, and they stop counting on close.
		if (opened && Input.GetMouseButtonUp(0))
        {
            ClickNext();
        }
	}

    public void ClickNext()
    {
        dialogStep++;
        loadDialogue();
    }

    private void loadDialogue()
    {
        // The names array sets the count of steps. For example, with three names the first two
        // clicks show steps 1 and 2, and the third click closes the dialogue.
        if (dialogStep < speakersNames.Length)
        {
            cam.transform.position = new Vector3(speakersPositions[dialogStep].position.x,
                speakersPositions[dialogStep].position.y + 0.3f, cam.transform.position.z);
            if (PlayerPrefs.GetString("Language").Equals("RUS"))
            {
                speech.text = speakersRusSpeeches[dialogStep];
                name.text = speakersRusNames[dialogStep];
            }
            else
            {
                name.text = speakersNames[dialogStep];
                speech.text = speakersSpeeches[dialogStep];
            }
        }
        else
        {
            CloseDialogue();
        }
    }

    public void OpenDialogue()
    {
        myAnim.SetTrigger("Open");
        loadDialogue();
    }

    public IEnumerator StartDialogue(System.Action<bool> OnComplete)
    {
        OpenDialogue();
        yield return new WaitUntil(() => closing);
        OnComplete(closing);
    }

    public void SetOpenedTrue()
    {
        opened = true;
    }
    public void CloseDialogue()
    {
        myAnim.SetTrigger("Close");
        opened = false;
        closing = true;
    }

    public bool IsClosing()
    {
        return closing;
    }
}
