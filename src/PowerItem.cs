/*
 * Pickup that adds one unit of power when the player touches it. This happens only while
 * LevelController.current.power is below the level of the power-up at the chosen special power's
 * index; at or above that cap, the pickup stays untouched.
 */
using UnityEngine;
using System.Collections;

public class PowerItem : MonoBehaviour {

    private bool IsGot;

    public GameObject powerParticle;
    private GameObject instantiatedPower;

    private Transform myPos;

    void Start()
    {
        myPos = transform;

        instantiatedPower = Instantiate(powerParticle, myPos.position, myPos.rotation);
        instantiatedPower.GetComponent<ParticleSystem>().Stop();
    }

    void OnTriggerEnter2D (Collider2D other)
    {
        // The stored special power number indexes powerUPs, so it must be a valid index.
        int index = Preferences.GetSpecialPower();
        if (other.CompareTag ("Player") && !IsGot)
         if (LevelController.current.power < LevelController.current.powerUPs[index].level)
        {
            IsGot = true;

            if (LevelController.current.power < LevelController.current.powerUPs[index].level)
            {
                LevelController.current.IncreaseAmountOfPower (1);
            }

            StartCoroutine (DestroySpellInstPart ());
        }
    }

    static WaitForSeconds wait = new WaitForSeconds (1f);

    IEnumerator DestroySpellInstPart ()
    {
        instantiatedPower.GetComponent<ParticleSystem> ().Play ();

        AllCollectableMusicParticles.current.PlayPowerParticle ();
        // The separately instantiated particle keeps playing after this object is deactivated.
        gameObject.SetActive (false);

        yield return wait;

        gameObject.SetActive (false);
    }

}
