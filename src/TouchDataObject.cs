/*
 * One touch as a 3D button sees it: what happened, and whether the touch began on the button.
 */
public class TouchDataObject
{
	public TouchEventType touchEventType;
	public bool startedInside;

	public TouchDataObject( TouchEventType _touchEventType, bool _startedInside )
	{
		touchEventType = _touchEventType;
		startedInside = _startedInside;
	}
}
