/*
 * Counts the object's children at Awake and raises Destroyed on each propDestroyed call once that
 * count reaches zero or below.
 */
using UnityEngine;

public class CubicleScript : MonoBehaviour 
{
    public delegate void DestroyedDispatcher(CubicleScript _cubicle);
    public event DestroyedDispatcher Destroyed;

    public int propCount = 0;

    void Awake()
    {
        propCount = transform.childCount;
    }

    void propDestroyed()
    {
        propCount--;
        if(propCount <= 0 && Destroyed != null)
        {
            Destroyed(this);
        }
    }
}
