/*
 * Runs the final scene. Start stops any level or global music that is set, plays this object's
 * audio and moves the wife character, hiding her when the move completes. DialogWithOldMan takes
 * control from the cut-scene player and starts a dialogue, and its End callback restores the
 * canvas and player, fades and loads Monologue. EndDoor fades and loads Titles instead. Both loads
 * wait one second before stopping the audio and changing scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class FinalSceneController : MonoBehaviour
{
    public GameObject dialog;
    public GameObject Wife;
    public GameObject Canvas;
    bool dia;
    public GameObject Player;
    // Start is called before the first frame update
    void Start()
    {
        if (MusicLevelManager.IsSet()) 
        {
            MusicLevelManager.instance.Stop();
            
        }
        if (MusicGlobalManager.IsSet())
        {
            MusicGlobalManager.instance.Stop();

        }
        GetComponent<AudioSource>().Play();
        StartCoroutine(Wife.GetComponent<MoverCharacter>().Move(mo));

    }
    private void mo(bool t)
    {
        Wife.SetActive(false);
    }

    public void DialogWithOldMan()
    {
        Canvas.SetActive(false);
        StartCoroutine(dialog.GetComponent<DialogueSys>().StartDialogue(End));
        Player.gameObject.GetComponent<PlayerCutScene>().isStarted = false;
        Player.gameObject.GetComponent<PlayerCutScene>().enabled = false;
        Player.gameObject.GetComponent<Animator>().SetTrigger("Idle");

        // While dia is set, Update sends Idle every frame so the player stays idle for the whole
        // conversation.
        dia = true;
    }
    // Update is called once per frame
    void Update()
    {
        if (dia)
        {
            Player.gameObject.GetComponent<Animator>().SetTrigger("Idle");
        }
    }
    public void End(bool i)
    {
        Canvas.SetActive(true);
        Player.gameObject.GetComponent<PlayerCutScene>().enabled = true;
        dia = false;
        // The fade is skipped when no ButtonControle.current exists, but the scene still loads.
        if (ButtonControle.current)
        {
            ButtonControle.current.FadingWithoutChangeScene();
        }
        StartCoroutine(load());
    }

    public void EndDoor(bool i)
    {
        if (ButtonControle.current)
        {
            ButtonControle.current.FadingWithoutChangeScene();
        }
        StartCoroutine(loaddoor());
    }

    IEnumerator loaddoor()
    {
        yield return new WaitForSeconds(1);
        GetComponent<AudioSource>().Stop();
        SceneManager.LoadScene("Titles");
    }
    IEnumerator load()
    {
        yield return new WaitForSeconds(1);
        GetComponent<AudioSource>().Stop();
        SceneManager.LoadScene("Monologue");
    }
}
