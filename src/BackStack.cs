using UnityEngine;
using System;
using System.Collections.Generic;
using System.Collections;

/// <summary>
/// This should be attached to the main camera object for best result
/// The back stack is a singleton that can be used to implement back button handling per screen basis
/// This class also provides a way to subscribe to back button press event
/// </summary>
public class BackStack : MonoBehaviour {

	public static event System.Action onPressEvent;

	private const float TAP_COOLDOWN = 0.5f;

	// Contains the list of actions that can be taken for the back key
	private static Stack<Action> callbackStack;

	private static BackStack myInstance = null;

	/// <summary>
	/// Add a function that will do something after pressing back button
	/// </summary>
	public static void addCallback(Action _callback) {
		if (_callback == null) {
			return;
		}
		if (callbackStack == null) {
			callbackStack = new Stack<Action>(3);
		}
		callbackStack.Push(_callback);
	}

	public static void cancelCurrentCallback() {
		if (callbackStack == null || callbackStack.Count < 1) {
			return;
		}
		callbackStack.Pop();
	}

	public static void clearAllCallbacks() {
		if (callbackStack == null) {
			return;
		}
		callbackStack.Clear();
	}

	void Awake() {
		if (myInstance == null) {
			myInstance = this;
		}

		// Initialize on first time, when callback stack does not exist but has to exist
		if (callbackStack == null) {
			callbackStack = new Stack<Action>(3);
		}
	}

	void OnDestroy() {
		myInstance = null;
		callbackStack = null;
	}

	void Update() {
		// Check if pressed back key
		if (Input.GetKeyDown(KeyCode.Escape)) {
			// Broadcast global static event
			if (onPressEvent != null) {
				enabled = false;
				onPressEvent();
			}

			// Broadcast to action callbacks
			if (callbackStack != null && 
				callbackStack.Count > 0) {
				enabled = false;
				Action action = callbackStack.Peek();
				if (action != null) {
					action();
				}
			}

			StartCoroutine(cooldownWait(TAP_COOLDOWN));
		}
	}

	public static void activateForcedCooldown() {
		if (myInstance == null) {
			return;
		}

		myInstance.forceCooldown();
	}

	private void forceCooldown() {
		enabled = false;
		StartCoroutine(cooldownWait(TAP_COOLDOWN));
	}

	private IEnumerator cooldownWait(float _delay) {
		yield return new WaitForSeconds(_delay);
		enabled = true;
	}

}
