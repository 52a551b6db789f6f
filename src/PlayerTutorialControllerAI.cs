/*
 * Replays a scripted run of PlayerTutorial in a loop. Each cycle resets position and facing, then
 * starts every event at once, so each delay in times counts from the cycle start. A new cycle
 * begins after cycleWait. WaitForSeconds uses scaled time, so a tutorial pause with timeScale 0
 * also holds the script.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlayerTutorialControllerAI : MonoBehaviour
{
    PlayerTutorial player;
    WaitForSeconds[] eventWaits;
    WaitForSeconds cycleWait;
    public float[] times;
    public int[] events;
    public float timeEndOffset;
    private Vector3 myStartPos;
    private Transform myPos;
    bool newCycle;

    // Start is called before the first frame update
    void Start()
    {
        player = GetComponent<PlayerTutorial>();
        myPos = GetComponent<Transform>();
        myStartPos = GetComponent<Transform>().position;
        newCycle = true;
        // events must not be longer than times, or Go indexes past eventWaits.
        eventWaits = new WaitForSeconds[times.Length];

        for (int i = 0; i < times.Length; i++)
        {
            eventWaits[i]= new WaitForSeconds(times[i]);
        }

        // times must not be empty. The cycle lasts the last delay times timeEndOffset, so {1, 2,
        // 3} with 1.5 gives 4.5 s. An offset below 1 restarts before the event at the last delay
        // fires.
        cycleWait = new WaitForSeconds(times[times.Length - 1] * timeEndOffset);
    }
    private void Go()
    {
        for(int i = 0; i<events.Length;i++)
        {
            // 1 means jump; any other value means turn.
            if(events[i]==1)
            {
                StartCoroutine(waitForJump(eventWaits[i]));
                
            }
            else
            {
                StartCoroutine(waitForTurn(eventWaits[i]));
            }
        }
        myPos.position = myStartPos;
        player.TurnHeroInStart();
        
    }

    // Update is called once per frame
    void Update()
    {
        if (newCycle)
        {
            newCycle = false;
            Go();
            StartCoroutine(wait());
        }
    }

    IEnumerator wait()
    {
        yield return cycleWait;
        newCycle = true;
    }

    IEnumerator waitForJump(WaitForSeconds sec)
    {
        yield return sec;
        player.JumpClick();
    }
    IEnumerator waitForTurn(WaitForSeconds sec)
    {
        yield return sec;
        player.Turn();
    }

}
