/*
 * The sound toggle of the menu: it shows the saved setting (DataKeys.AUDIO_MUTED) on its
 * ValvorioTogglePEvent, which sends ToggleAudioOn when checked and ToggleAudioOff when unchecked.
 */
using UnityEngine;

[RequireComponent( typeof( ValvorioTogglePEvent ) )]
public class MuteButton : MonoBehaviour
{
	void Start()
	{
		ValvorioTogglePEvent toggle = GetComponent<ValvorioTogglePEvent>();
		toggle.setState( SaveManager.loadValueBool( DataKeys.AUDIO_MUTED ) ? ToggleState.Unchecked : ToggleState.Checked );
	}
}
