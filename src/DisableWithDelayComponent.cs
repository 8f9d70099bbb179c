/*
 * Deactivates its GameObject disableDelay seconds after each enable, halting the countdown between
 * OnPauseGame and OnResumeGame calls.
 */
using UnityEngine;
public class DisableWithDelayComponent : MonoBehaviour
{
    public float disableDelay = 0.02f;

    protected float timeToDisable;
    protected bool paused;


    public void OnEnable ()
	{
		// Set on every enable, so reactivating the object restarts the full countdown.
		timeToDisable = Time.time + disableDelay;
		paused = false;
	}

    public void OnPauseGame()
    {
        paused = true;
    }

    public void OnResumeGame()
    {
        paused = false;
    }

    void Update()
    {
        if (paused)
        {
            // Shifting the deadline by the paused frame's deltaTime preserves the time still
            // remaining.
            timeToDisable += Time.deltaTime;
            return;
        }

        if (Time.time >= timeToDisable)
        {
            gameObject.SetActive(false);
        }
    }
}
