/*
 * Tracks whether any camera renders this object and raises isVisibleChangedEvent only when that
 * state actually flips.
 */
using UnityEngine;

public class VisibilityTracking : MonoBehaviour {

	public event System.Action<bool> isVisibleChangedEvent;

	public bool isVisible { get; private set; }
	
	void OnBecameVisible()
	{
		if(isVisible)
			return;
		
		isVisible = true;
		
		if(isVisibleChangedEvent != null)
			isVisibleChangedEvent( isVisible );
	}
	
	
	void OnBecameInvisible()
	{
		if(!isVisible)
			return;
		
		isVisible = false;
		
		if(isVisibleChangedEvent != null)
			isVisibleChangedEvent( isVisible );
	}
}
