/*
 * Deactivates the GameObject once its ParticleSystem, including child systems, has no live
 * particles left.
 */
using UnityEngine;

public class DisableAfterParticleSystemComplete : MonoBehaviour 
{
    ParticleSystem m_particles;

    void Start()
    {
        m_particles = gameObject.GetComponent<ParticleSystem>();
    }

	void Update () 
    {
	    if (!m_particles.IsAlive(true))
	    {
            gameObject.SetActive(false);
        }
	}
}
