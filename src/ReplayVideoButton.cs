/*
 * The button that opens the recorded video of the last round.
 */
using UnityEngine;

public class ReplayVideoButton : MonoBehaviour
{
	void OnClick()
	{
		ValvorioKamcord.showReplay();
	}
}
