/*
 * Invokes the assigned callback on mouse-down, then clears it so it fires at most once per
 * assignment.
 */
using UnityEngine;

public class TouchableCollider : MonoBehaviour {

  public System.Action onTouchOneTimeCallback;

  void OnMouseDown() {
    if (this.onTouchOneTimeCallback != null)
      this.onTouchOneTimeCallback ();
    this.onTouchOneTimeCallback = null;
  }
}
