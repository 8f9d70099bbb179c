/*
 * The look of the attack control on the right half of the screen (the press itself goes to
 * HitCollider); while it asks for attention it pulses.
 */
using System.Collections;
using UnityEngine;

public class DummyHitButtonVisual : MonoBehaviour
{
	public static DummyHitButtonVisual create()
	{
		return new GameObject( "DummyHitButtonVisual" ).AddComponent<DummyHitButtonVisual>();
	}

	public void destroy()
	{
		Destroy( gameObject );
	}

	public void startAttention()
	{
		Hashtable args = new Hashtable();
		args.Add( "scale", Vector3.one * 1.3f );
		args.Add( "time", 0.45f );
		args.Add( "looptype", iTween.LoopType.pingPong );
		iTween.ScaleTo( gameObject, args );
	}

	public void stopAttenttionAndDestroy()
	{
		iTween.Stop( gameObject );
		destroy();
	}
}
