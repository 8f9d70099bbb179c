/*
 * Checkbox that dispatches a configurable PEvent. toggle moves Checked to Unchecked and moves any
 * other state, including Uninitialized, to Checked. setState plays the toggle sound, updates the
 * checkmark and sends the matching event even when the state does not change.
 */
using UnityEngine;

public class ValvorioTogglePEvent : MonoBehaviour
{
	public ToggleState currentState = ToggleState.Uninitialized;

	public PEvent sendWhenChecking;
	public PEvent sendWhenUnchecking;

	[SerializeField] private UISprite checkmarkSprite;

	public void toggle ()
	{
		if (currentState == ToggleState.Checked) {
			setState (ToggleState.Unchecked);
		} else {
			setState (ToggleState.Checked);
		}
	}

	/// <summary>
	/// Any value other than Checked, including Uninitialized, ends in the Unchecked branch.
	/// </summary>
	public void setState (ToggleState _newState)
	{
		switch(_newState)
		{
		case ToggleState.Checked:

			Lantalin.dispatchEvent(new MessagePEventObject(PEvent.EffectAudio, "ButtonToggle"));

			currentState = ToggleState.Checked;
			checkmarkSprite.enabled = true;
			sendEvent(sendWhenChecking);
			break;
		default:

			Lantalin.dispatchEvent(new MessagePEventObject(PEvent.EffectAudio, "ButtonToggle"));

			currentState = ToggleState.Unchecked;
			checkmarkSprite.enabled = false;
			sendEvent(sendWhenUnchecking);
			break;
		}
	}

	private void sendEvent (PEvent _event)
	{
		// PEvent.None means no event is set for this transition.
		if (_event == PEvent.None) {
			return;
		}

		Lantalin.dispatchEvent (new PEventObject (_event));
	}
}
