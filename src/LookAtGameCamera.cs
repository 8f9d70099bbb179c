/*
 * Each frame turns this object toward GameCamera.cam's position, cached in Start.
 */
using UnityEngine;

public class LookAtGameCamera : MonoBehaviour {
    
    private Transform target;

    private void Start() {
        target = GameCamera.cam.transform;
        
    }

    private void Update() {
        transform.LookAt(target.position);
    }

}
