/*
 * Base for behaviours that react when their root object's Room is entered: subclasses override
 * onRoomEnter, which is subscribed in Start and removed in OnDestroy.
 */
using UnityEngine;
public class OnRoomActivate : MonoBehaviour
{
    private Room myRoom;

    private void Start()
    {
        myRoom = base.transform.root.gameObject.GetComponent<Room>();
        myRoom.thisRoomEnteredEvent += onRoomEnter;
    }

    protected virtual void onRoomEnter()
    {
    }

    private void OnDestroy()
    {
        myRoom.thisRoomEnteredEvent -= onRoomEnter;
    }
}
