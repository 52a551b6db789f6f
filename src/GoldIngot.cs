/*
 * Animates a collected gold ingot. On start it credits one gold and starts its particles and
 * sound, then it flies in an arc while fading and destroys itself.
 */
using UnityEngine;

public class GoldIngot : MonoBehaviour {
    public float fadingTime;
    public GameObject goldParticle;

    private float xSpeed = -1;
    private float ySpeed = 6;
    private GameObject instantiatedGold;
    private Transform myPos;
    private SpriteRenderer sr;
    private float minY;
    private bool isRight;

    /// <summary>
    /// Sets the height where movement stops and the side the ingot flies to. Each call with true
    /// flips the horizontal direction again.
    /// </summary>
    public void SetMinYValue(float y, bool isRightOf) {
        minY = y;
        isRight = isRightOf;
        if (isRightOf == true) {
            xSpeed *= -1;
        }
    }

	// Use this for initialization
	void Start () {
        myPos = transform;
        LevelController.current.AddGold(1);
        LevelSuccessHandler.current.AddGoldIngot();
        sr = GetComponent<SpriteRenderer>();
        instantiatedGold = Instantiate(goldParticle,
            new Vector3(transform.position.x, transform.position.y, transform.position.z - 0.1f),
            transform.rotation);
        instantiatedGold.GetComponent<ParticleSystem>().Play();

        AllCollectableMusicParticles.current.PlayGoldParticle();
    }
	
	// Update is called once per frame
	void Update () {
        // ySpeed starts at 6 and drops by 12 per second, so the ingot rises for half a second,
        // about 1.5 units, before falling. xSpeed grows by 1 per second in its own direction.
        if (myPos.position.y > minY) {
            myPos.position = new Vector3(myPos.position.x + xSpeed * Time.deltaTime, myPos.position.y + ySpeed 
                * Time.deltaTime, myPos.position.z);
            if (isRight == true) {
                xSpeed += Time.deltaTime;
            }
            else {
                xSpeed -= Time.deltaTime;
            }
            ySpeed -= 12 * Time.deltaTime;
        }

        // Alpha drops by fadingTime per second. From alpha 1 with fadingTime 0.6, the ingot and
        // its particle are destroyed after about one second.
        if (sr.color.a <= 0.4)
        {
            Destroy(instantiatedGold);
            Destroy(gameObject, 0);
        }
        else {
            sr.color = new Color(sr.color.r, sr.color.g, sr.color.b, sr.color.a - Time.deltaTime * fadingTime);
        }
    }
}
