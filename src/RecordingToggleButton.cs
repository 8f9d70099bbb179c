/*
 * The button that switches video recording on and off. ReplayModule shows it on the screens
 * before a round and hides it elsewhere; it starts hidden.
 */
using UnityEngine;

public class RecordingToggleButton : MonoBehaviour
{
	private static RecordingToggleButton instance;

	void Awake()
	{
		instance = this;
		gameObject.SetActive( false );
	}

	void OnDestroy()
	{
		if( instance == this )
			instance = null;
	}

	void OnClick()
	{
		ValvorioKamcord.setRecordingEnabled( !ValvorioKamcord.isRecordingEnabled() );
	}

	public static void show()
	{
		if( instance != null )
			instance.gameObject.SetActive( true );
	}

	public static void hide()
	{
		if( instance != null )
			instance.gameObject.SetActive( false );
	}
}
