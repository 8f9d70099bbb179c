/*
 * A message across the screen (a completed mission, a bonus). Messages show one after another for a
 * while each; a message's callback runs when it goes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class InGameMessage_NGUI : MonoBehaviour
{
	private const float SHOW_SECONDS = 2.5f;

	private static InGameMessage_NGUI instance;

	[SerializeField] UILabel messageLabel;

	private readonly Queue<KeyValuePair<string, Action>> messages = new Queue<KeyValuePair<string, Action>>();

	void Awake()
	{
		instance = this;
		messageLabel.enabled = false;
	}

	void OnDestroy()
	{
		if( instance == this )
		{
			instance = null;
		}
	}

	public static void ShowMessage( string _message, object _target = null, bool _flag = false, Action _callback = null )
	{
		instance.messages.Enqueue( new KeyValuePair<string, Action>( _message, _callback ) );
		if( instance.messages.Count == 1 )
		{
			instance.StartCoroutine( instance.showMessages() );
		}
	}

	private IEnumerator showMessages()
	{
		while( messages.Count > 0 )
		{
			messageLabel.text = messages.Peek().Key;
			messageLabel.enabled = true;
			yield return new WaitForSeconds( SHOW_SECONDS );
			messageLabel.enabled = false;

			Action callback = messages.Dequeue().Value;
			if( callback != null )
			{
				callback();
			}
		}
	}
}
