/*
 * Destroying this object also destroys the root of its hierarchy.
 */
using UnityEngine;

public class ClippyParentDestoyer : MonoBehaviour
{
    void OnDestroy()
    {
        if (transform.root != null)
            Destroy(transform.root.gameObject);
    }
}
