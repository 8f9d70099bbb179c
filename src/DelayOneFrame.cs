using UnityEngine;
using System.Collections;

/// <summary>
/// Helper class to perform actions in the coming frame.
/// ex: request page from the server in the coming frame.
/// </summary>
public class DelayOneFrame : MonoBehaviour {

    public static DelayOneFrame delayedAction(System.Action _callback) {
        GameObject go = new GameObject("DelayOneFrame");
        DelayOneFrame delayer = go.AddComponent<DelayOneFrame>();
        
        delayer.StartCoroutine(delayer.oneFrameDelay(_callback));

        return delayer;
    }

    IEnumerator oneFrameDelay(System.Action _callback) {
        yield return null;
        
        if(_callback != null) {
            _callback();
        }
        Destroy(gameObject);
    }

}
