using UnityEngine;

public class Mission : MonoBehaviour
{
	private const char SERIALIZATION_SEPARATOR= '?';



	public bool isCompleted= false;

	public MissionRuleType type;

	private MissionTracker tracker;



	/**
	 * Event dispatched when this mission is completed. Dispatches a reference to itself.
	 */ 
	public static event System.Action<Mission> globalCompletedEvent;

	public event System.Action<Mission> completedEvent;


	/**
	 * Factory method to create a new Mission object. 
	 */ 
	public static Mission create( MissionRuleType _type )
	{
		GameObject go= new GameObject( "Mission" );

		Mission instance= go.AddComponent <Mission>();

		instance.type = _type;

		instance.tracker = MissionTracker.create( _type );
		instance.tracker.completedEvent += new System.Action ( instance.onTrackerComplete );
		instance.tracker.initialize();

		return instance;
	}


	/**
	 * For when a Mission needs its state restored from a serialized string.
	 */ 
	private static Mission createRaw()
	{
		GameObject go= new GameObject( "Mission" );
		
		Mission instance= go.AddComponent <Mission>();

		return instance;
	}


	/**
	 * Static method used to serialize a Mission instance.
	 */ 
	public static string serializeState( Mission _mission )
	{
		string serialized= string.Empty;

		// mission type
		serialized += (int)_mission.type;
		serialized += SERIALIZATION_SEPARATOR;

		// mission state
		string trackerSerialized= MissionTracker.serializeState( _mission.type, _mission.tracker );
		serialized += trackerSerialized;

		return serialized;
	}


	/**
	 * Static method used to deserialize an instance of Mission stashed in PlayerPrefs. Returns null if the string could not be deserialized.
	 */ 
	public static Mission deserializeState( string _serializedState )
	{
		if( _serializedState == null || _serializedState.Trim() == string.Empty )
		{
			return null;
		}

		string[] parts= _serializedState.Split( new char[]{ SERIALIZATION_SEPARATOR } );

		if( parts == null || parts.Length < 2 )
		{
			return null;
		}

		string typeString= parts[0];
		int typeInt= int.Parse( typeString );

		string trackerSerialized= parts[1];

		Mission mission= createRaw ();
		MissionRuleType type= (MissionRuleType)typeInt;
		mission.type = type;

		// try to deserialize
		MissionTracker tracker= MissionTracker.deserializeState( type, trackerSerialized );

		// check if it's completed or not
		if( tracker == null || tracker.count >= tracker.requiredCount )
		{
			// set data triggered when a mission is completed
			mission.isCompleted = true;

			// set the tracker
			mission.tracker = tracker;
		}
		else
		{
			// hook it up to the tracker
			mission.tracker = tracker;
			mission.tracker.completedEvent += new System.Action ( mission.onTrackerComplete );
			mission.tracker.initialize();
		}

		return mission;
	}

	
	/**
	 * Call this to force the completion of a mission, for debugging purposes.
	 */ 
	public void forceCompletion()
	{
		tracker.forceCompletion ();
	}


	/**
	 * Use this to retrieve the long string of the mission rule.
	 */ 
	public string getLongText()
	{
		if( tracker != null )
		{
			return tracker.getLongText();
		}

		return "Mission completed";
	}


	/**
	 * Use this to retrieve the short string of the mission rule.
	 */ 
	public string getShortText()
	{
		if( tracker != null )
		{
			return tracker.getShortText ();
		}
		
		return "Mission completed";
	}


	/**
	 * Call this if the GameController needs to dispose of a mission without it being completed.
	 */ 
	public void clearEventListeners()
	{
		if( tracker != null )
		{
			tracker.completedEvent -= new System.Action ( onTrackerComplete );

			tracker.clearTrackerEventListeners();
		}
	}

	// A mission that goes stops counting, whatever destroys it (a new set, or the scene's end).
	void OnDestroy()
	{
		clearEventListeners();
	}


	private void onTrackerComplete()
	{
		isCompleted = true;


		InGameMessage_NGUI.ShowMessage( getShortText().ToUpper() );
		AudioController.Play( "MissionComplete" );




		// clear
		tracker.completedEvent -= new System.Action ( onTrackerComplete );

		tracker.clearTrackerEventListeners();


		// dispatch
		if( globalCompletedEvent != null )
		{
			globalCompletedEvent( this );
		}

		if( completedEvent != null )
		{
			completedEvent( this );
		}
	}
}
