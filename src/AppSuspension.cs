using UnityEngine;
using System;

/// <summary>
/// This class should simply be attached to the main camera object.
/// </summary>
public class AppSuspension : MonoBehaviour {
	
    public static event Action suspendingAppEvent;
    public static event Action resumingAppEvent;
	
	private bool appIsActive = true;
	
	//Handle app finishing, minimizing and resuming
	private void OnApplicationFocus(bool _hasFocus) {
		if (_hasFocus) {
			backInApp();
		}
		else {
			leavingApp();
		}
	}
 
	private void OnApplicationPause(bool _paused) {
		if (_paused) {
			leavingApp();
		}
		else {
			backInApp();
		}
	}

	private void leavingApp() {
		if (!appIsActive) {
			return;
		}
		
		appIsActive = false;
		
		if (suspendingAppEvent != null) {
			suspendingAppEvent();
		}
	}
	
	private void backInApp() {		
		if (appIsActive) {
			return;
		}
		
		appIsActive = true;
		
		if (resumingAppEvent != null) {
			resumingAppEvent();
		}
	}
}
