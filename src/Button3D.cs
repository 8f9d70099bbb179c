/*
 * Turns the touch data passed to handleTouch into button events (press, roll in, roll out,
 * release, release outside, click) for a 3D object. Awake makes sure a collider is present and
 * wires each event to an overridable protected handler, so subclasses react by overriding rather
 * than subscribing. Disable, a drag flag, an exit flag and a cooldown started after each click all
 * block handleTouch. A click also dispatches the event given to setpressedEvent.
 */
using UnityEngine;
using System.Collections;

public class Button3D : UnityEngine.MonoBehaviour
{
	protected bool isExiting = false;
	protected bool isDisabled = false;
	protected bool disabledByDrag = false;
	/// <summary>
	/// Length in seconds of the post-click cooldown run by activateCooldown; subclasses set it.
	/// </summary>
	protected float cooldownTime = 0;
	protected PEventObject m_event = null;

	public bool isCoolingDown	{	get; protected set; }
	public delegate void buttonDownHandler( Button3D sender );
	public delegate	void buttonRollInHandler( Button3D sender );
	public delegate void buttonRollOutHandler( Button3D sender );
	public delegate void buttonReleasedHandler( Button3D sender );
	public delegate void buttonReleasedOutsideHandler( Button3D sender );
	public delegate void buttonClickedHandler( Button3D sender );
	public delegate void buttonWillDestroyHandler( Button3D sender );
	public event buttonDownHandler 				buttonDown;
	public event buttonRollInHandler 			buttonRollIn;
	public event buttonRollOutHandler 			buttonRollOut;
	public event buttonReleasedHandler 			buttonReleased;
	public event buttonReleasedOutsideHandler 	buttonReleasedOutside;
	public event buttonClickedHandler 			buttonClicked;
	public event buttonWillDestroyHandler		buttonIsDestroying;
	public virtual void Awake()
	{
		isCoolingDown = false;
		// add in collider if it doesnt exist!
		if (this.gameObject.GetComponent<UnityEngine.BoxCollider>() == null)
		{	
			// Any non-box 3D collider is removed so that only the added BoxCollider takes hits; an
			// object that has a 2D collider keeps it and gets no box.
			Collider 	c = this.gameObject.GetComponent<UnityEngine.Collider>();
			if (c != null) Destroy(c);												
			if (this.gameObject.GetComponent<UnityEngine.Collider2D>() == null)
			{
				this.gameObject.AddComponent<UnityEngine.BoxCollider>();
			}
		}
		
		// Subscribing here keeps every event except buttonIsDestroying non-null, which is why
		// handleTouch can invoke them without null checks.
		buttonClicked += onButtonClicked;
		buttonDown += onButtonPressedDown;
		buttonReleasedOutside += onButtonReleasedOutside;
		buttonRollIn += onButtonRollIn;
		buttonRollOut += onButtonRollOut;
		buttonReleased += onButtonReleased;
	}
	public void Disable()
	{
		isDisabled = true;
	}
	public void Enable()
	{
		isDisabled = false;
	}
	public void setpressedEvent(PEventObject _event)
	{
		m_event = _event;	
	}
	protected virtual void onButtonClicked( Button3D b )
	{
		if (m_event != null)Lantalin.dispatchEvent(m_event);
	}
	protected virtual void onButtonReleasedOutside( Button3D b )
	{
		
	}
	protected virtual void onButtonRollOut( Button3D b )
	{
		
	}
	protected virtual void onButtonRollIn( Button3D b )
	{
		
	}
	protected virtual void onButtonPressedDown( Button3D b )
	{
		
	}
	protected virtual void onButtonReleased( Button3D b )
	{
		
	}
	private void onDragStart()
	{
		// While this is set, handleTouch ignores every touch until onDragEnd clears it.
		disabledByDrag = true;
	}
	private void onDragEnd(int _screen)
	{
		disabledByDrag = false;
	}
	public virtual void destroy()
	{
		// Listeners are told before the GameObject is queued for destruction, so they can still
		// read this button.
		if (buttonIsDestroying != null)
		{
			buttonIsDestroying(this);
		}
		Destroy(this.gameObject);
	}
	public virtual IEnumerator activateCooldown()
	{
		isCoolingDown = true;
		
		yield return new WaitForSeconds( cooldownTime );
		
		isCoolingDown = false;
	}
	public virtual void handleTouch( TouchDataObject _touchDataObject)
	{
		// Any one of these flags drops the touch entirely, so no event fires for it.
		if (isExiting || isCoolingDown || isDisabled || disabledByDrag) return;
		
		switch(_touchDataObject.touchEventType)
		{
			case TouchEventType.press:
					buttonDown(this);
				break;
			case TouchEventType.rollIn:
				// Roll and outside-release events only count for touches that began on this
				// button.
				if (_touchDataObject.startedInside)
				{
					buttonRollIn(this);
				}
				break;
			case TouchEventType.rollOut:
				if (_touchDataObject.startedInside)
				{
					buttonRollOut(this);
				}
				break;
			case TouchEventType.releaseOutside:
				if (_touchDataObject.startedInside)
				{
					buttonReleasedOutside(this);
				}
				break;
			case TouchEventType.release:
					// Release always fires. A click follows only when the touch started on the
					// button, and that click starts the cooldown, which blocks touches for
					// cooldownTime seconds.
					buttonReleased(this);
				if (_touchDataObject.startedInside)
				{
					buttonClicked(this);
					StartCoroutine(activateCooldown());
				}
				break;
		}
	}
}
