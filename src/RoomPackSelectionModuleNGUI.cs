using UnityEngine;

/// <summary>
/// Shows or hides the room pack view on enter and exit events.
/// </summary>
public class RoomPackSelectionModuleNGUI : AbstractModule{

	private RoomPackView viewController;
	
	public override void Awake () {
		base.Awake();
	}
	
	private void Start(){
		// The view is looked up in Start, so any Enter or Exit event handled before Start would
		// find viewController still null.
		viewController = School_NGUI.instanceObject.roompackController;
	}
	
	public override void handleEvent (PEventObject _thisEvent) {
		switch( _thisEvent.m_event ){
		case PEvent.EnterRoomPackSelection:
			StopAllCoroutines();
			viewController.Show();
			break;
			
		case PEvent.ExitRoomPackSelection:
			StopAllCoroutines();
			viewController.Hide();
			break;
			
		case PEvent.Resume:
			break;

		}
	}
	

}
