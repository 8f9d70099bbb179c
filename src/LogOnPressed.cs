/*
 * Writes a log line with this object's name for each click, press, roll-in, roll-out and release
 * that the Button3D on the same object reports. Start subscribes the handlers.
 */
using UnityEngine;

public class LogOnPressed : MonoBehaviour
{
	Button3D m_button;

	// Use this for initialization
	void Start ()
	{
		// Needs a Button3D on this same object; otherwise GetComponent returns null and the
		// subscriptions below throw.
		m_button = gameObject.GetComponent<Button3D>();
		m_button.buttonClicked += OnButtonClick;
		m_button.buttonDown += OnButtonDown;
		m_button.buttonRollIn += OnRollIn;
		m_button.buttonRollOut += OnRollOut;
		m_button.buttonReleased += OnRelease;
	}

	void OnButtonClick( Button3D _button )
	{
		Debug.Log ("clicked " + gameObject.name);
	}

	void OnRollIn( Button3D _button )
	{
		Debug.Log ("rolled in " + gameObject.name);
	}

	void OnRollOut( Button3D _button )
	{
		Debug.Log ("rolled out " + gameObject.name);
	}
	
	void OnButtonDown( Button3D _button )
	{
		Debug.Log ("button down "+ gameObject.name);
	}
	
	void OnRelease( Button3D _button )
	{
		Debug.Log ("released "+ gameObject.name);
	}

	void OnReleaseOutside( Button3D _button )
	{
		Debug.Log ("release outside "+ gameObject.name);
	}
}
