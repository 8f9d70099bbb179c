using UnityEngine;

/// <summary>
/// Assign to children of LH2DRoot. Stops object destruction between level loads. 
/// </summary>
public class KeepBetweenScenes : MonoBehaviour {

    // Keep our 2dRoot and camera during level loads. We'll try to restore it on initialization.

    public void Awake() {
        DontDestroyOnLoad(transform.root.gameObject);
    }

}
