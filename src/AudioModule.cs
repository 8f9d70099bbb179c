/*
 * Plays the effect sounds that EffectAudio names through the audio toolkit, and mutes or unmutes
 * it with ToggleAudioOff/ToggleAudioOn, kept under DataKeys.AUDIO_MUTED; the mute that an ad asks
 * for (a BoolPEventObject) is not kept. It answers the audio loading stage of the splash once the
 * saved setting is applied.
 */
using UnityEngine;

public class AudioModule : AbstractModule
{
	public override void handleEvent( PEventObject thisEvent )
	{
		switch( thisEvent.m_event )
		{
			case PEvent.LoadStateAudio:
				applyMute( SaveManager.loadValueBool( DataKeys.AUDIO_MUTED ) );
				Lantalin.dispatchEvent( new PEventObject( PEvent.LoadStateAudioComplete ) );
				break;
			case PEvent.EffectAudio:
				AudioController.Play( ( (MessagePEventObject)thisEvent ).m_message );
				break;
			case PEvent.ToggleAudioOff:
				if( thisEvent is BoolPEventObject )
					AudioController.SetGlobalVolume( 0f );
				else
					applyMute( true );
				break;
			case PEvent.ToggleAudioOn:
				applyMute( false );
				break;
		}
	}

	private void applyMute( bool _muted )
	{
		SaveManager.saveValue( DataKeys.AUDIO_MUTED, _muted );
		AudioController.SetGlobalVolume( _muted ? 0f : 1f );
	}
}
