/*
 * Pickup that refills power when the player touches it while power is below the cap, which is the
 * level of the power-up at the chosen special power's index. It calls RestoreFullAmountOfPower
 * with that cap. The pickup then plays its particle and sound and deactivates.
 */
using UnityEngine;
using System.Collections;

public class PowerSpell : MonoBehaviour {

    private bool IsGot;

    public GameObject powerParticle;
    private GameObject instantiatedPower;

    private Transform myPos;

    void Start()
    {
        myPos = transform;

        // The particle is created and stopped up front at the pickup's position, so it can play
        // after this object is deactivated.
        instantiatedPower = Instantiate(powerParticle, myPos.position, myPos.rotation);
        instantiatedPower.GetComponent<ParticleSystem>().Stop();
    }

    void OnTriggerEnter2D (Collider2D other)
    {
        int index = Preferences.GetSpecialPower();
        if (other.CompareTag ("Player") && !IsGot)
         if (LevelController.current.power < LevelController.current.powerUPs[index].level)
        {
            // Stops a further trigger contact from counting again before the pickup is
            // deactivated.
            IsGot = true;

            if (LevelController.current.power < LevelController.current.powerUPs[index].level)
            {
                LevelController.current.RestoreFullAmountOfPower (LevelController.current.powerUPs[index].level);
            }

            StartCoroutine (DestroySpellInstPart ());
        }
    }

    static WaitForSeconds wait = new WaitForSeconds (1f);

    IEnumerator DestroySpellInstPart ()
    {
        instantiatedPower.GetComponent<ParticleSystem> ().Play ();

        AllCollectableMusicParticles.current.PlayPowerParticle ();
        gameObject.SetActive (false);

        yield return wait;

        gameObject.SetActive (false);
    }

}
