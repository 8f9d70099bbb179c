using UnityEngine;

public class ValvorioLantalinStateButton : MonoBehaviour
{
	[SerializeField] private LantalinState goToWhenPressed;

	public void OnPress ()
	{
		Lantalin.instance.changeStateTo (goToWhenPressed);
	}
}
