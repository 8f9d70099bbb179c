/*
 * Punches the object's scale by twice unit size for half a second.
 */
using UnityEngine;

public class PowerUpUpgradeBounce : MonoBehaviour 
{
	public void bounce()
	{
		iTween.PunchScale( gameObject, Vector3.one * 2, 0.5f );
	}
}
