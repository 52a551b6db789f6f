/*
 * Fires the Down and Up triggers on this object's Animator when TapDown and TapUp are called.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;



public class ArrowsControll : MonoBehaviour {

	Animator anim;


	void Start () {
		anim = GetComponent<Animator> ();
	}

	public void TapDown(){
		anim.SetTrigger ("Down");
	}

	public void TapUp(){
		anim.SetTrigger ("Up");
	}
}
