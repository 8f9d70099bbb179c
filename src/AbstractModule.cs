/*
 * Base for event-handling modules: subclasses override handleEvent, and delayed dispatches run as
 * coroutines, so destroying a module cancels pending ones. Destroying a module also unregisters it
 * from Lantalin while that instance still exists.
 */
using UnityEngine;
using System.Collections;

public class AbstractModule : MonoBehaviour
{
	public virtual void Awake()
	{
	}
	
	public virtual void OnDestroy()
	{
		StopAllCoroutines();
		
		if( Lantalin.instance != null )
		{
			Lantalin.instance.removeModule( this );
		}
	}

	protected virtual void dispatchDelayedEvent( float _delay, PEventObject _eventObject )
	{
		StartCoroutine( dispatchDelayedEventCoroutine( _delay, _eventObject ) );
	}
	
	protected virtual IEnumerator dispatchDelayedEventCoroutine( float _delay, PEventObject _eventObject )
	{
		yield return new WaitForSeconds( _delay );
		Lantalin.dispatchEvent( _eventObject );
	}

	public virtual void handleEvent( PEventObject thisEvent ) 
	{
	}


}
