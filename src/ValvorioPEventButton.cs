using UnityEngine;

public class ValvorioPEventButton : MonoBehaviour
{
	[SerializeField] private PEvent dispatchWhenPressed;

	public void UI_OnPress()
	{
		if(dispatchWhenPressed == PEvent.None)
		{
			// if prefab is created improperly, expect the worst and don't dispatch errors
			return;
		}

		Lantalin.dispatchEvent(new PEventObject(dispatchWhenPressed));
	}
}
