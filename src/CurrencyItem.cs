/*
 * End hides this object by deactivating its GameObject.
 */
using UnityEngine;

public class CurrencyItem : MonoBehaviour {

	public void End(){
		this.gameObject.SetActive (false);
	}
}
