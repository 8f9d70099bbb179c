using UnityEngine;

public class T3DToggleRoomPackButton : T3DButton
{
	public enum RoomPackState
	{
		locked,
		unlocked,
		selected
	}
	
	public string levelPackLoadName;
	
	private RoomPackState currentState = RoomPackState.locked;
	private bool toggle = true;

	public delegate void buttonPressedHandler (T3DToggleRoomPackButton sender);
	public event buttonPressedHandler buttonPressed;
	
	public delegate void buttonToggledHandler (bool toggled);
	public event buttonToggledHandler buttonToggled;
	
	public override void Awake()
	{
		base.Awake();
		loadState();
	}
	
	public void saveState()
	{
		SaveManager.saveValue(levelPackLoadName, (int) currentState);
	}
	/// <summary>
	/// Called in Awake function to retain selected items between sessions.
	/// </summary>
	public void loadState()
	{
		currentState = (RoomPackState) SaveManager.loadValueInt(levelPackLoadName);
		updateToggleState(currentState);
	}
	/// <summary>
	/// Provides the selected state to the RoomPackSelect for storing in RoomPackState.
	/// Calle in RoomPackSelect.gatherOutputData function.
	/// </summary>
	/// <returns>The state.</returns>
	public RoomPackState getState()
	{
		return currentState;
	}
	private void updateToggleState(RoomPackState _state)
	{
		setToggle(_state == RoomPackState.selected);
		currentState = _state;
	}
	protected override void onButtonRelease ()
	{
		if (buttonPressed != null)
		{
			buttonPressed(this);
		}
		setToggle(!toggle);
	}
	/// <summary>
	/// Used for querying setup state in RoomPackSelect
	/// </summary>
	/// <returns><c>true</c>, if toggled was ised, <c>false</c> otherwise.</returns>
	public bool isToggled()
	{
		return toggle;
	}
	public void setToggle (bool _isToggled)
	{
		toggle = _isToggled;
		
		if (toggle)
		{
			currentState = RoomPackState.selected;
		}
		else
		{
			currentState = RoomPackState.unlocked;
		}
		
		if (buttonToggled != null) {
			buttonToggled(toggle);
		}
	}
}
