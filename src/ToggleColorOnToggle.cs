/*
 * Colours objects to follow a toggle button. ToggleColorableGameObject pairs a target with on and
 * off colours and tweens between them with NGUI's TweenColor. ToggleColorOnToggle subscribes to
 * the TNGToggleButton on its own GameObject and tweens every colorTargets entry whenever the
 * toggle changes.
 */
using UnityEngine;

[System.Serializable]
public class ToggleColorableGameObject
{
	public GameObject targetObject;
	public Color colorOn;
	public Color colorOff;

	//-----------------------------------------------------------------------------
	public ToggleColorableGameObject(GameObject _target, Color _colorOn, Color _colorOff)
	{
		targetObject = _target;
		colorOn = _colorOn;
		colorOff = _colorOff;
	}

	//-----------------------------------------------------------------------------
	public void tweenColorOn(float _tweenTime = 0.1f)
	{
		TweenColor.Begin(targetObject, _tweenTime, colorOn);
	}
	
	//-----------------------------------------------------------------------------
	public void tweenColorOff(float _tweenTime = 0.1f)
	{
		TweenColor.Begin(targetObject, _tweenTime, colorOff);
	}
}

public class ToggleColorOnToggle : MonoBehaviour 
{
	[SerializeField]
	private GameObject targetObject;

	[SerializeField]
	private GameObject targetObject2;

	[SerializeField]
	private ToggleColorableGameObject[] colorTargets;

	private TNGToggleButton target;

	public float tweenTime = 0.1f;

	//-----------------------------------------------------------------------------
	private void Awake()
	{
		if (targetObject == null)
		{
			targetObject = gameObject;
		}

		// A TNGToggleButton must be on the same GameObject, otherwise GetComponent gives null and
		// the subscription throws; OnDestroy unsubscribes through this same reference.
		target = gameObject.GetComponent<TNGToggleButton>();
		target.buttonToggled += onToggle;
	}

	//-----------------------------------------------------------------------------
	private void OnDestroy()
	{
		target.buttonToggled -= onToggle;
	}

	//-----------------------------------------------------------------------------
	private void onToggle(bool _toggle)
	{
		// Every target gets a tween to the matching colour lasting tweenTime seconds, 0.1 by
		// default.
		if(_toggle)
		{
			for(int I = colorTargets.Length-1; I>-1; I--)
			{
				colorTargets[I].tweenColorOn(tweenTime);
			}
		}
		else
		{
			for(int I = colorTargets.Length-1; I>-1; I--)
			{
				colorTargets[I].tweenColorOff(tweenTime);
			}
		}
	}
}
