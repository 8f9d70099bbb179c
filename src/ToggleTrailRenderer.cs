/*
 * Starts the assigned trail renderer with emission off and lets callers switch emission on or off.
 */
using UnityEngine;

public class ToggleTrailRenderer : MonoBehaviour
{

	public TimedTrailRenderer trailRenderer;


	void Start ()
	{

		trailRenderer.emit = false;

	}



	public virtual void toggleTrailRenderer( bool _enable )
	{

		trailRenderer.emit = _enable;

	}




}
