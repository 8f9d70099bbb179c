/*
 * Touch structs. TouchData holds an entity's hit area and the finger it is tracking. TouchStruct
 * is a raw touch, and TouchDataStruct adds the object that was hit and flags for where the touch
 * started and where it is now. TouchEventType lists the events passed to IEntityLogic.handleTouch.
 */
using UnityEngine;

public struct TouchData
{
    public int fingerId;
    public bool contactStartedInside;
    public bool wasInside;
    public bool consumeTouches;
    public float radius;
    public float oldRadius;
    public Vector2 dimensions;
}

public struct TouchDataStruct
{
    public int fingerId;
    public Vector2 position;
    public Vector2 deltaPosition;
    public TouchPhase phase;
    public bool wasConsumed;
    public GameObject touchedObject;
    public bool touchStartedInsideObject;
    public bool touchIsInsideObject;
}

public struct TouchStruct
{
    public int fingerId;
    public Vector2 position;
    public Vector2 deltaPosition;
    public TouchPhase phase;
    public bool wasConsumed;
}

public enum TouchEventType
{
    press,
    release,
    releaseOutside,
    rollIn,
    rollOut,
    move
}
