//------------------------------------------------------------------------------
// EventWhenDestroyed.cs
//
// Useful for picking up deletion of an object when you didn't delete it yourself.
//------------------------------------------------------------------------------
using System;
using UnityEngine;

//------------------------------------------------------------------------------
// EventWhenDestroyed CLASS
//------------------------------------------------------------------------------	
public class EventWhenDestroyed : MonoBehaviour 
{
    //the delegate signature for somebody to catch the object being destroyed.
    public event Action<EventWhenDestroyed> isBeingDestroyed;

    public void OnDestroy()
    {
        if (isBeingDestroyed != null)
            isBeingDestroyed(this);

        isBeingDestroyed = null;
    }
}
