/*
 * Exposes a static RoomPackLock array; its Start and Update are empty.
 */
using UnityEngine;

public class MinaMuistanLukot_script : MonoBehaviour {
    public static RoomPackLock[] RoomPackLocks;

    private void Start () {
    }

    private void Update () {
    }
}
