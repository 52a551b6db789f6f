/*
 * Shows one control layout, chosen by the ControllsType preference read in Start. 0 shows only the
 * reverse button, 1 (also used when the key is missing) shows the left and right arrows, and 2
 * shows only the joystick.
 */
using UnityEngine;

public class ControllsController : MonoBehaviour {

    //controlls variables
    [SerializeField]
    private GameObject reverse;
    [SerializeField]
    private GameObject leftArrow;
    [SerializeField]
    private GameObject rightArrow;
    [SerializeField]
    private GameObject joystick;

    private int controllsType = 1;

	void Awake () {
		
	}

    void Start()
    {
        controllsType = PlayerPrefs.GetInt("ControllsType", 1);
        CheckControlls();
    }

    /// <summary>
    /// A value other than 0, 1 or 2 matches no case, and all four objects keep the state they have
    /// in the scene.
    /// </summary>
    void CheckControlls () {
        switch (controllsType)
        {
            case (0):
                reverse.SetActive(true);
                leftArrow.SetActive(false);
                rightArrow.SetActive(false);
                joystick.SetActive(false);
                break;
            case (1):
                reverse.SetActive(false);
                leftArrow.SetActive(true);
                rightArrow.SetActive(true);
                joystick.SetActive(false);
                break;
            case (2):
                reverse.SetActive(false);
                leftArrow.SetActive(false);
                rightArrow.SetActive(false);
                joystick.SetActive(true);
                break;
        }

    }
}
