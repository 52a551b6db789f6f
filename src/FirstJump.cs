/*
 * Keeps the power button disabled from the moment Player.current.isStarted becomes true until the
 * Player enters this trigger. On entry it shows GUI, fires ButtonControle.current.GlobalClick,
 * re-enables power and pauses time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FirstJump : MonoBehaviour
{

    [SerializeField]
    private Button power;
    [SerializeField]
    private GameObject GUI;
    private BoxCollider2D myColl;

    void Start()
    {
        myColl = GetComponent<BoxCollider2D>();
        StartCoroutine(waitForRun());

    }


    IEnumerator waitForRun()
    {
        // Checked once per frame, so the button is only locked after the run has begun.
        yield return new WaitUntil(() => Player.current.isStarted);
        power.interactable = false;
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            GUI.SetActive(true);

            // Disabled so this trigger fires only once.
            myColl.enabled = false;
            ButtonControle.current.GlobalClick();
            power.interactable = true;
            Time.timeScale = 0;
        }
    }

}
