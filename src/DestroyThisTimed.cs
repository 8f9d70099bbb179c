/*
 * Schedules destruction of its GameObject destroyTime seconds after Start.
 */
using UnityEngine;

public class DestroyThisTimed : MonoBehaviour
{
    public float destroyTime = 5.0f;


    void Start()
    {
        GameObject.Destroy(this.gameObject, destroyTime);
    }
}
