/*
 * Base toggle button: OnClick raises buttonClicked with the sender, and subclasses change state
 * through setToggle, which stores the flag and raises buttonToggled. Both events are skipped when
 * nothing is subscribed.
 */
using UnityEngine;

public class TNGToggleButton : MonoBehaviour 
{
	/// <summary>
	/// Starts true, so isToggled reports on until a subclass first calls setToggle.
	/// </summary>
	protected bool toggle = true;

	public delegate void buttonToggledHandler(bool _toggled);
	public event buttonToggledHandler buttonToggled;

	public delegate void buttonClickedHandler(TNGToggleButton _sender);
	public event buttonClickedHandler buttonClicked;

	//-----------------------------------------------------------------------------
	public bool isToggled()
	{
		return toggle;
	}

	//-----------------------------------------------------------------------------
	public virtual void OnClick()
	{
		if(buttonClicked != null)
		{
			buttonClicked(this);
		}
	}
	
	//-----------------------------------------------------------------------------
	protected virtual void setToggle( bool _isToggled )
	{
		toggle = _isToggled;

		if(buttonToggled != null)
		{
			buttonToggled(toggle);
		}
	}
}
