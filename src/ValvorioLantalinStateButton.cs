using UnityEngine;

/// <summary>
/// Switches Lantalin to goToWhenPressed on release, ignoring the press-down call where _isPressed
/// is true.
/// </summary>
public class ValvorioLantalinStateButton : MonoBehaviour
{
	[SerializeField] private LantalinState goToWhenPressed;

	public void OnPress (bool _isPressed)
	{
		if (_isPressed) {
			return;
		}
		Lantalin.instance.changeStateTo (goToWhenPressed);
	}
}
