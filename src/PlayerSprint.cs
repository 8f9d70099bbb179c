/*
 * Raises the player's sprinting factor gradually while the player keeps moving, and drops it back
 * to 1 on stopping or attacking. When movement starts, a coroutine waits 0.75 seconds. An iTween
 * value tween named "speed" then drives the factor from 1 to 1.8 over one second through
 * updateSpeed, and setFinalSpeed pins the end value. The isSpeedingUp flag keeps repeated start
 * events from launching a second ramp and makes stopRun do nothing while no ramp is active.
 * PlayerCharacter, PlayerMovement and PlayerSpeed must sit on the same object.
 */
using UnityEngine;
using System.Collections;

public class PlayerSprint : MonoBehaviour
{
	private const float GOLD_INITIAL_BUTTON_DELAY = 0.75f;
	private const float GOLD_FINAL_SPEED_MULTIPLIER = 1.8f;
	private const float GOLD_SPEED_INCREASE_DURING_TIME = 1.0f;

	private PlayerCharacter character;
	private PlayerMovement movement;

	private PlayerSpeed speedController;

	private bool isSpeedingUp = false;

	public void Awake() {
		character = GetComponent<PlayerCharacter>();
		movement = GetComponent<PlayerMovement>();
		speedController = GetComponent<PlayerSpeed>();

		character.attackEvent -= stopRun;
		character.attackEvent += stopRun;

		movement.startMovingEvent -= startSpeedingUp;
		movement.startMovingEvent += startSpeedingUp;
		movement.stopMovingEvent -= stopRun;
		movement.stopMovingEvent += stopRun;
	}

	public void OnDestroy()
	{
		character.attackEvent -= stopRun;

		movement.startMovingEvent -= startSpeedingUp;
		movement.stopMovingEvent -= stopRun;

		character = null;
		movement = null;
		speedController = null;
	}

	IEnumerator freeRunning(float _initialDelay = GOLD_INITIAL_BUTTON_DELAY, float _maximum = GOLD_FINAL_SPEED_MULTIPLIER, float _increaseDuringTime = GOLD_SPEED_INCREASE_DURING_TIME)
	{
		yield return new WaitForSeconds(_initialDelay);
		Hashtable parameters = new Hashtable();
		{
			parameters.Add("from", 1.0f);
			parameters.Add("to", _maximum);
			parameters.Add("time", _increaseDuringTime);
			// iTween calls these callbacks by method name, so renaming updateSpeed or
			// setFinalSpeed silently stops the factor from changing.
			parameters.Add("onupdate", "updateSpeed");
			parameters.Add("oncomplete", "setFinalSpeed");
			parameters.Add("oncompleteparams", _maximum);
			// With ignoretimescale the ramp runs in real time even during slow motion.
			parameters.Add("ignoretimescale", true);
			parameters.Add("name", "speed");
		}
		iTween.ValueTo(gameObject, parameters);
	}

	void setFinalSpeed(float _finalSpeedMultiplier)
	{
		speedController.sprintingModifier = _finalSpeedMultiplier;

		iTween.Stop(gameObject, "speed");
	}

	void updateSpeed(float _newSpeed)
	{
		speedController.sprintingModifier = _newSpeed;
	}

	void stopRun()
	{
		if (!isSpeedingUp) {
			return;
		}

		isSpeedingUp = false;

		// This also stops a ramp that is still in its initial delay, not only a running tween.
		StopAllCoroutines();

		iTween.Stop(gameObject, "speed");

		speedController.sprintingModifier = 1.0f;
	}

	void startSpeedingUp()
	{
		if (!isSpeedingUp) {
			StartCoroutine(freeRunning(GOLD_INITIAL_BUTTON_DELAY, GOLD_FINAL_SPEED_MULTIPLIER));
		}

		isSpeedingUp = true;
	}
}
