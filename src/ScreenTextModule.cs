/*
 * Shows queued notification messages one at a time. SendNotification adds events to a queue, and
 * Update starts the next one whenever readyForNextMessage is set. Each message scales in after
 * 0.25 seconds, runs its callback 0.5 seconds later, stays for 3 seconds and then scales out.
 * ResetApplication clears everything.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Collections;

public class ScreenTextModule : AbstractModule{

	private T2DString notificationString;
	
	/// <summary>
	/// First in, first out: Update always takes the item at index 0.
	/// </summary>
	private List<CallbackMessagePEventObject> messageList = new List<CallbackMessagePEventObject>();

  public const int SCREENSHOT_TRIGGERED_BY_NOTIFICATION = 2;
  /// <summary>
  /// Cleared while a message is showing, so only one display coroutine runs at a time.
  /// </summary>
  private bool readyForNextMessage = true;
	
	public override void Awake () {
		base.Awake ();
	}

	//PEventListener impl
	public override void handleEvent (PEventObject thisEvent){
		
		switch( thisEvent.m_event ){
		
		case PEvent.SendNotification:
			CallbackMessagePEventObject msgObj = null;
			// Notifications that are not CallbackMessagePEventObject are dropped.
			if (thisEvent is CallbackMessagePEventObject){
				msgObj = (CallbackMessagePEventObject)thisEvent;
			}
			if (msgObj == null){
				break;
			}
			messageList.Add( msgObj );
			break;

		case PEvent.ResetApplication: 
			StopAllCoroutines();
			messageList.Clear();
			T2D.safeDestroy( ref notificationString );
			readyForNextMessage = true;
			break;
		}
	}
	
	
	private IEnumerator messageDisplayCoroutine(CallbackMessagePEventObject _message) {
    readyForNextMessage = false;
    StartCoroutine( destroyMessage() ); // in case there's an old one
		yield return new WaitForSeconds( 0.25f );
		displayMessage( _message.m_message );
		yield return new WaitForSeconds( 0.5f );
		if (_message.callback != null){
			_message.callback();
			// Cleared after the call so the callback can run only once.
			_message.callback = null;
		}
		yield return new WaitForSeconds( 3f );
		StartCoroutine( destroyMessage() );
		// With an empty queue it waits 0.25 seconds more, so the scale-out finishes first. A
		// waiting message starts at once, and its own first 0.25-second wait covers the scale-out.
		if (messageList.Count <= 0){
			yield return new WaitForSeconds( 0.25f );
		}
    readyForNextMessage = true;
	}
	
	public void Update(){
		
		int count = messageList.Count;
		if (readyForNextMessage && count > 0){
			CallbackMessagePEventObject messageObject = messageList[0];
			StartCoroutine(messageDisplayCoroutine(messageObject));
			messageObject = null;
			// Removed only after its coroutine has started.
			messageList.RemoveAt(0);
		}
	}
	
	private void displayMessage( string _notification ){
		T2D.safeDestroy( ref notificationString );
		// Centered horizontally, 75 units below the top of the screen in world units.
		notificationString = T2D.createString<T2DString>( _notification, new Vector3( 0,Screen.height * 0.5f * Lantalin.screenInverseScaleFactor - 75,0 ), 0.6f, FAlign.CENTER, FAlign.CENTER, FontColor.Gold, 70 );
		notificationString.scaleIn();
	}
	
	private IEnumerator destroyMessage() {
		// Does nothing when no message is shown.
		if( notificationString != null ){
			notificationString.scaleOut();
			yield return new WaitForSeconds( 0.25f );
			T2D.safeDestroy( ref notificationString );
		}
	}
}
