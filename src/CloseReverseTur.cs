/*
 * Resumes time after the timeScale 0 pause set by the tutorial triggers, and hides GUI.
 */
using UnityEngine;

public class CloseReverseTur : MonoBehaviour
{
    [SerializeField]
    GameObject GUI;
    
    void Start()
    {
        
    }

    public void CloseTutorial()
    {
        Time.timeScale = 1;
        GUI.SetActive(false);
    }
}
