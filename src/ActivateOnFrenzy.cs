/*
 * Keeps its object hidden except while a frenzy runs: it hides itself in Awake, then shows and
 * hides on the static Frenzy start and end events.
 */
using UnityEngine;

public class ActivateOnFrenzy : MonoBehaviour
{
	// Use this for initialization
	void Awake ()
	{
		//deactivate gameObject
		gameObject.SetActive(false);
		
		//hook up to frenzy events
		Frenzy.FrenzyStarted += onStart;
		Frenzy.FrenzyEnded += onEnd;
	}
	
	/////////////////////////////////////////////////////////////////////////////////////
	////////////////////// METHODS //////////////////////////////////////////////////////
	/////////////////////////////////////////////////////////////////////////////////////
	
	private void onStart()
	{
		gameObject.SetActive(true);
	}
	
	
	private void onEnd()
	{
		gameObject.SetActive(false);
	}
	
	void OnDestroy()
	{
		// The static events hold delegates to this component, so both handlers are removed when it
		// is destroyed.
		Frenzy.FrenzyStarted -= onStart;
		Frenzy.FrenzyEnded -= onEnd;
	}
}
