/*
 * Returns the object to PropBreakPool returnTime seconds after each enable, 15 by default;
 * disabling or destroying it stops the wait.
 */
using System.Collections;
using UnityEngine;
public class ReturnToPoolTimed : MonoBehaviour
{
    public float returnTime = 15f;

    public void OnEnable()
    {
        // Restarts the countdown rather than running a second one alongside it.
        StopAllCoroutines();
        StartCoroutine(returnToPool());
    }

    public void OnDisable()
    {
        StopAllCoroutines();
    }

    public void OnDestroy()
    {
        StopAllCoroutines();
    }

    private IEnumerator returnToPool()
    {
        yield return new WaitForSeconds(returnTime);
        PropBreakPool.returnToPool(gameObject);
    }
}
