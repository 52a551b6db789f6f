using UnityEngine;

public class PlayerScripted : MonoBehaviour
{
  public float NewX;
  public float Speed;
  // Start is called before the first frame update
  void Start() {
    anim = GetComponent<Animator>();
    anim.SetTrigger("Run");
  }
  
  private Animator anim;
  // Update is called once per frame
  void Update()
  {
    // The actor only moves rightward at Speed. A NewX left of the start goes to Idle at once, and
    // Idle is then triggered every frame.
    if (transform.position.x < NewX) {
      transform.position += new Vector3(Speed * Time.deltaTime, 0, 0);
    } else {
      anim.SetTrigger("Idle");
    }
  }
}
