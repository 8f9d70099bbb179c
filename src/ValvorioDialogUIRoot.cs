/*
 * Publishes this object's transform as the shared parent for dialog views while it exists, and
 * null once it is destroyed.
 */
using UnityEngine;

public class ValvorioDialogUIRoot : MonoBehaviour
{
    static Transform dialogRoot;
	void Awake ()
    {
        dialogRoot = transform;
	}
    void OnDestroy()
    {
        dialogRoot = null;
    }
    public static Transform getDialogRoot()
    {
        return dialogRoot;
    }
}
