/*
 * Keeps the last awakened instance in a static field so shakeCamera can shake that object's
 * position and rotation through iTween for half a second.
 */
using UnityEngine;

public class CameraShake : MonoBehaviour 
{
    static CameraShake instance;
    
    void Awake()
    {
        instance = this;
    }

    void OnDestroy()
    {
        iTween.Stop(gameObject);
        instance = null;
    }

    public void shake()
    {
        iTween.ShakePosition(gameObject,Vector3.one,0.5f);
        iTween.ShakeRotation(gameObject,Vector3.one,0.5f);    
    }

    public static void shakeCamera()
    {
        if(instance != null)
        {
            instance.shake();
        }
    }
}
