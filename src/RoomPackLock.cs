/*
 * Keeps a lock labelled with its room requirement until RoomPackData's unlocked count reaches
 * HowManyToUnlock, then destroys its GameObject. Awake copies the count and subscribes; Start
 * checks silently, while later count changes play an effect and sound when unlocking.
 */
using UnityEngine;

// The room pack lock uses the listener pattern for state.

public class RoomPackLock : MonoBehaviour
{
	public int HowManyToUnlock;
	public int RoomsUnlocked;

    [SerializeField] private UILabel label;

    private void Awake() {
        RoomsUnlocked = RoomPackData.unlockedCount;
        RoomPackData.unlockedCountChanged += onRoomPackCountChanged;
    }

    private void Start ()
    {
		// Silent so a pack already unlocked at load vanishes without effects.
		CheckMyState(true);
	}

    private void onRoomPackCountChanged(int _count) {
        RoomsUnlocked = _count;
        CheckMyState();
    }
	
    public void CheckMyState(bool _isSilent = false)
    {
		if( RoomsUnlocked >= HowManyToUnlock)
		{
            if(!_isSilent) {
                EffectLibrary.getObject("BuyEffect",transform.position, true);
                Lantalin.dispatchEvent(new MessagePEventObject(PEvent.EffectAudio,"Success"));
            }

            // This also fires OnDestroy, which removes the static event handler.
            Destroy(gameObject);
		}
		else
		{
			label.text="UNLOCK " + HowManyToUnlock.ToString() + " ROOMS";
		}
	}

    private void OnDestroy() {
        RoomPackData.unlockedCountChanged -= onRoomPackCountChanged;
    }

    private void OnClick()
    {
        Lantalin.dispatchEvent(new MessagePEventObject(PEvent.EffectAudio, "ButtonLocked"));
    }
}
