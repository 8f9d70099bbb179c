/*
 * Hands this object back to PropBreakPool when OnPrepareScene runs.
 */
using UnityEngine;

public class ReturnToPoolOnPrepareScene :  MonoBehaviour
{
    private void OnPrepareScene()
    {
        PropBreakPool.returnToPool(gameObject);
    }
}
