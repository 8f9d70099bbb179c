using UnityEngine;

/// <summary>
/// This class is attached to WreckObjects that only have custom wreckage settings.
/// This disabled wreckage on level start.
/// </summary>
public class WreckObjectActivator : MonoBehaviour {

    void Awake(){
        gameObject.SetActive(false);
    }
}
