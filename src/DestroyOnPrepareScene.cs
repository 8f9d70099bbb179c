/*
 * Destroys its whole GameObject whenever an OnPrepareScene message reaches it.
 */
using UnityEngine;

public class DestroyOnPrepareScene : MonoBehaviour {

    void OnPrepareScene() {
        Destroy(this.gameObject);
    }

}
