using System.Collections;
using UnityEngine;

/// <summary>
/// Plays the hero's death effect where the hero was hit.
/// </summary>
public class Particles : MonoBehaviour {

    public ParticleSystem deathParticle;
    /// <summary>
    /// How long a death effect stays before it is removed.
    /// </summary>
    public float deathParticleTime = 3f;

    public static Particles current;

    void Awake()
    {
        current = this;
    }

    /// <summary>
    /// Runs on the caller, which may be deactivated by the death it shows, so the copy's removal is
    /// scheduled with Destroy at once instead of after the wait.
    /// </summary>
    public IEnumerator PlayDeathParticle(Vector3 position)
    {
        GameObject particle = Instantiate(deathParticle.gameObject, position, Quaternion.identity);
        particle.GetComponent<ParticleSystem>().Play();
        Destroy(particle, deathParticleTime);
        yield return new WaitForSeconds(deathParticleTime);
    }
}
