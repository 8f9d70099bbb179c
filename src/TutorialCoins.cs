/*
 * Tutorial step that reports completion on the first coin pickup, then destroys itself and
 * unsubscribes from the static event.
 */
using UnityEngine;

public class TutorialCoins : MonoBehaviour, ITutorial
{
    public event System.Action taskCompletedEvent;

    public void Awake()
    {
        CollectableCoin.coinPickedUp += listener;
    }

	private void listener(int _coinValue)
    {
        taskCompletedEvent();
        Destroy(this);
    }

    private void OnDestroy()
    {
        CollectableCoin.coinPickedUp -= listener;
        taskCompletedEvent = null;
    }
}
