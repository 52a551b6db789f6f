/*
 * Turns both colliders back on in the next Update whenever both are found disabled.
 */
using UnityEngine;
public class SpringContriller:MonoBehaviour{
	public EdgeCollider2D coll;
	public BoxCollider2D boxcoll;
	void Start(){
	}
	void Update(){
		if(!coll.enabled && !boxcoll.enabled){
			coll.enabled=true;
			boxcoll.enabled=true;
		}
	}
}
