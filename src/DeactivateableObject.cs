/*
 * A pip of the combo meter: its active and its deactivated look (child objects) and their widths.
 */
using UnityEngine;

public class DeactivateableObject : MonoBehaviour
{
	[SerializeField] private GameObject activeLook;
	[SerializeField] private GameObject deactivatedLook;
	[SerializeField] private float widthActive = 1f;
	[SerializeField] private float widthDeactivated = 1f;

	public float getWidthDeactivated() { return widthDeactivated; }
	public float getWidthActive() { return widthActive; }

	public void deactivate()
	{
		setLook( false );
	}

	public void activate()
	{
		setLook( true );
	}

	private void setLook( bool _active )
	{
		if( activeLook != null )
			activeLook.SetActive( _active );
		if( deactivatedLook != null )
			deactivatedLook.SetActive( !_active );
	}
}
