/*
 * Hides its own game object when Close is called.
 */
using UnityEngine;

public class PressToStart : MonoBehaviour {

	public PressToStart () {
        
	}

	public void Close () {
        this.gameObject.SetActive(false);
   }
}
