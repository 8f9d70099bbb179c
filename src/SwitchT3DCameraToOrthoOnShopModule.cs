/*
 * Makes the camera taken from T3D orthographic while the shop is open, and perspective again on
 * ExitShop or OpenStoreKit. The camera is fetched once in Awake and reused for every switch.
 */
using UnityEngine;
using System.Collections;

public class SwitchT3DCameraToOrthoOnShopModule : AbstractModule {
    private Camera camera3d;

    public SwitchT3DCameraToOrthoOnShopModule() { }

    public override void Awake() {
        camera3d = T3D.getCamera();
        base.Awake();
    }

    public override void handleEvent( PEventObject _thisEvent ) {
        switch( _thisEvent.m_event ) {
            case PEvent.ExitShop:
            case PEvent.OpenStoreKit:
                // Stops any coroutine this module started, such as switchDelayed, so it cannot
                // later overwrite the setting made here.
                StopAllCoroutines();
                camera3d.orthographic = false;
                break;
            case PEvent.EnterShop:
                StopAllCoroutines();
                camera3d.orthographic = true;
                break;
        }
    }

    private IEnumerator switchDelayed( float _delay, bool _isOrthographic ) {
        yield return new WaitForSeconds( _delay );
        camera3d.orthographic = _isOrthographic;
    }
}
