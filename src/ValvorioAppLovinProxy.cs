/*
 * The object the AppLovin SDK sends its callbacks to by name (SetUnityAdListener): it tells the
 * service when a rewarded ad has loaded.
 */
using System;
using UnityEngine;

public class ValvorioAppLovinProxy : MonoBehaviour
{
	public event Action rewardLoadedEvent;

	// The SDK's message, one event name a call.
	void onAppLovinEventReceived( string _event )
	{
		if( _event == "LOADEDREWARDED" && rewardLoadedEvent != null )
		{
			rewardLoadedEvent();
		}
	}
}
