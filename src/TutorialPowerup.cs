/*
 * Tutorial step that reports completion when a freeze powerup starts, then destroys itself and
 * unsubscribes from the static event.
 */
using UnityEngine;

public class TutorialPowerup : MonoBehaviour, ITutorial
{
    public event System.Action taskCompletedEvent;

    public void Awake()
    {
        PowerupFreeze.FreezeTimeStarted += listener;
    }

	private void listener()
    {
        taskCompletedEvent();
        Destroy(this);
    }

    private void OnDestroy()
    {
        PowerupFreeze.FreezeTimeStarted -= listener;
        taskCompletedEvent = null;
    }
}
