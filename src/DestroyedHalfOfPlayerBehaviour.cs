using System;
using UnityEngine;

public class DestroyedHalfOfPlayerBehaviour : MonoBehaviour {
	float x;
	float y;
	bool impulsed=false;
	// Use this for initialization
	void Start () {
		// The int overload of Random.Range excludes its top value: x is -10 to 9, y is 10 to 19.
		x = UnityEngine.Random.Range (-10, 10);
		y = UnityEngine.Random.Range (10, 20);
		Destroy (gameObject, LevelController.current.timeDeathParticle);
	}
	
	// Update is called once per frame
	void Update () {
		// Pushes once only, on the first frame, then lets physics carry the piece.
		if(!impulsed)
		{
			GetComponent<Rigidbody2D> ().AddForce (new Vector2 (x, y), ForceMode2D.Impulse);
			impulsed = true;
		}
	}
}
