using UnityEngine;

/// <summary>
/// Gets a single push from the x and y set in the Inspector and is destroyed with the other death
/// pieces.
/// </summary>
public class DeathFromExplosion : MonoBehaviour {
	public float x;
	public float y;
	bool impulsed = false;
	// Use this for initialization
	void Start () {
		Destroy (gameObject, LevelController.current.timeDeathParticle);
	}
	
	// Update is called once per frame
	void Update () {
		if (!impulsed) {
			GetComponent<Rigidbody2D> ().AddForce (new Vector2 (x, y), ForceMode2D.Impulse);
			impulsed = true;
		}
	}
}
