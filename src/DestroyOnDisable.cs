/*
 * Destroys the whole GameObject whenever this component gets disabled.
 */
using UnityEngine;

public class DestroyOnDisable : MonoBehaviour
{
    void OnDisable()
    {
        Destroy(this.gameObject);
    }
}
