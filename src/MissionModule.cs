/*
 * Owns the current mission set: three missions of different kinds. The set is kept under
 * "MissionData" as "<set number>;<mission>=<mission>=<mission>", saved when a mission is completed
 * and when a round is left. A completed set is counted in "SetsCompleted", which raises the rank
 * score multiplier at once; the next set starts when the round is left.
 */
using System;
using UnityEngine;

public class MissionModule : AbstractModule
{
	public const int MISSIONS_PER_SET = 3;

	public static Mission[] missions { get; private set; }
	public static int missionSet { get; private set; }

	void Start()
	{
		RankScoreMultiplier.load();

		clearMissions();
		Mission.globalCompletedEvent -= onMissionCompleted;
		Mission.globalCompletedEvent += onMissionCompleted;

		if( load() == false || isSetCompleted() )
		{
			newSet();
		}
	}

	public override void OnDestroy()
	{
		Mission.globalCompletedEvent -= onMissionCompleted;
		clearMissions();
		base.OnDestroy();
	}

	public override void handleEvent( PEventObject _thisEvent )
	{
		switch( _thisEvent.m_event )
		{
		case PEvent.ExitGame:
			if( isSetCompleted() )
			{
				newSet();
			}
			else
			{
				save();
			}
			break;
		}
	}

	public static bool isSetCompleted()
	{
		return Array.TrueForAll( missions, _mission => _mission.isCompleted );
	}

	private static void onMissionCompleted( Mission _mission )
	{
		if( isSetCompleted() )
		{
			SaveManager.addToValue( DataKeys.MISSIONSETS_COMPLETED, 1 );
			RankScoreMultiplier.load();
		}
		save();

		School_NGUI.instanceObject.MissionCompleted( Array.IndexOf( missions, _mission ) );
	}

	private bool load()
	{
		string[] parts = SaveManager.loadValueString( DataKeys.MISSIONSET_SERIALIZED_STATE, false ).Split( PreservedDataSeparators.MissionSetExtraData );
		if( parts.Length < 2 )
		{
			return false;
		}

		missionSet = int.Parse( parts[0] );
		string[] missionStates = parts[1].Split( PreservedDataSeparators.MissionSetBetweenMissionData );
		missions = new Mission[ missionStates.Length ];
		for( int i = 0; i < missions.Length; i++ )
		{
			missions[i] = Mission.deserializeState( missionStates[i] );
			missions[i].transform.parent = transform;
		}
		return true;
	}

	private void newSet()
	{
		clearMissions();

		missionSet = DataKeys.getCurrentMissionSet();
		MissionRuleType[] types = ArrayTools.shuffleArray( (MissionRuleType[])Enum.GetValues( typeof( MissionRuleType ) ) );
		missions = new Mission[ MISSIONS_PER_SET ];
		for( int i = 0; i < MISSIONS_PER_SET; i++ )
		{
			missions[i] = Mission.create( types[i] );
			missions[i].transform.parent = transform;
		}
		save();
	}

	private static void save()
	{
		string[] missionStates = Array.ConvertAll( missions, Mission.serializeState );
		string data = missionSet.ToString() + PreservedDataSeparators.MissionSetExtraData + string.Join( PreservedDataSeparators.MissionSetBetweenMissionData.ToString(), missionStates );
		SaveManager.saveValue( DataKeys.MISSIONSET_SERIALIZED_STATE, data, false );
	}

	// The missions of a set that is left stop counting and go.
	private static void clearMissions()
	{
		if( missions == null )
		{
			return;
		}
		foreach( Mission mission in missions )
		{
			if( mission != null )
			{
				mission.clearEventListeners();
				Destroy( mission.gameObject );
			}
		}
	}
}
