/*
 * Starts a coroutine at Start that waits destroyTime seconds of scaled game time, then destroys
 * the whole GameObject.
 */
using UnityEngine;
using System.Collections;

public class DestroyParticleSystemAfterTime : MonoBehaviour
{
   public float destroyTime = 1.01f;

    // Use this for initialization
	void Start () 
    {
        StartCoroutine(wait(destroyTime));
	}

    IEnumerator wait(float time)
    {
        yield return new WaitForSeconds(time);
        Destroy(this.gameObject);
    }
}
