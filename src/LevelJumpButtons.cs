/*
 * Play fires the Jump trigger on this object's Animator.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelJumpButtons : MonoBehaviour {
	Animator anim;
  
	void Start () {
		anim = GetComponent<Animator> ();
	}
	
	public void Play(){
		anim.SetTrigger ("Jump");
	}
}
