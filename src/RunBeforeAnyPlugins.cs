/*
 * Switches Prime31's JSON handling to its simple mode in Awake, then destroys its own GameObject
 * in Start.
 */
using UnityEngine;

public class RunBeforeAnyPlugins : MonoBehaviour
{
    void Awake()
    {
        Prime31.Json.useSimpleJson = true;
    }


    void Start () 
    {
        // ok, global stuff is setup. lets get out of here
        Destroy( gameObject );
    }
}
