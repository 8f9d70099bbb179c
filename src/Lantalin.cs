/*
 * The central object. Its GameObject holds the modules (every AbstractModule component); each
 * dispatched event goes to every module's handleEvent. changeStateTo moves between the screens of
 * LantalinState, sending the Exit event of the old state and the Enter event of the new one (the
 * PEvent names pair them; IAPStore has none). It also runs the 2D touch loop and answers the
 * room loading stage of the splash with the scene's MasterLoader.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Lantalin : MonoBehaviour
{
	// The 2D layer is laid out for a 768 units high screen.
	private const float REFERENCE_SCREEN_HEIGHT = 768f;

	public static Lantalin instance { get; private set; }
	public static GameObject gameObjectInstance { get; private set; }
	public static Camera uiCamera { get; private set; }
	public static GameMode gameMode;
	public static bool updateTouches = true;
	public static float screenScaleFactor = 1f;
	public static float screenInverseScaleFactor = 1f;

	public LantalinState state { get; private set; }

	private List<AbstractModule> modules;

	void Awake()
	{
		instance = this;
		gameObjectInstance = gameObject;
		uiCamera = Camera.main;
		screenScaleFactor = Screen.height / REFERENCE_SCREEN_HEIGHT;
		screenInverseScaleFactor = 1f / screenScaleFactor;
		modules = new List<AbstractModule>( GetComponents<AbstractModule>() );
	}

	void Start()
	{
		state = LantalinState.Splash;
		dispatchEvent( new PEventObject( PEvent.EnterSplash ) );
	}

	// The game scene that SceneLoader adds has loaded: the splash goes on to the rooms.
	void OnLevelWasLoaded( int _level )
	{
		if( state == LantalinState.Splash )
			dispatchEvent( new PEventObject( PEvent.LoadStateGameComplete ) );
	}

	void Update()
	{
		if( updateTouches )
		{
			TouchManager2D.update();
			T3D.update();
		}
		T2D.update();
	}

	// A point of the 3D UI as the 2D layer places it.
	public static Vector3 ConvertT3DtoT2DPoint( Vector3 _point )
	{
		Vector3 point = uiCamera.ScreenToWorldPoint( T3D.getCamera().WorldToScreenPoint( _point ) );
		point.z = 0f;
		return point;
	}

	void OnDestroy()
	{
		if( instance == this )
			instance = null;
	}

	public static void dispatchEvent( PEventObject _event )
	{
		if( instance == null )
			return;

		if( _event.m_event == PEvent.LoadStateRooms )
			instance.loadRooms();

		foreach( AbstractModule module in instance.modules.ToArray() )
			module.handleEvent( _event );
	}

	public void changeStateTo( LantalinState _newState )
	{
		dispatchStateEvent( "Exit", state );
		state = _newState;
		dispatchStateEvent( "Enter", _newState );
	}

	private static void dispatchStateEvent( string _prefix, LantalinState _state )
	{
		PEvent stateEvent;
		if( Enum.TryParse( _prefix + _state, out stateEvent ) )
			dispatchEvent( new PEventObject( stateEvent ) );
	}

	public void removeModule( AbstractModule _module )
	{
		modules.Remove( _module );
	}

	private void loadRooms()
	{
		MasterLoader loader = FindObjectOfType<MasterLoader>();
		if( loader == null )
		{
			dispatchEvent( new PEventObject( PEvent.LoadStateRoomsComplete ) );
			return;
		}
		loader.masterLoaderComplete += () => {
			loader.activateNow();
			dispatchEvent( new PEventObject( PEvent.LoadStateRoomsComplete ) );
		};
		loader.startLoading();
	}
}
