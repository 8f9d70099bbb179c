/*
 * Counts games started while a randomly chosen weapon is equipped, and completes at a random
 * target of 1 to 5. Each game-start event reads the weapon equipped at that moment, and reset
 * zeroes the count and subscribes. serialize appends the weapon's integer value after the base
 * fields. deserialize restores it and rebuilds the descriptions so the label matches the restored
 * weapon.
 */
using UnityEngine;

public class PlayWithWeaponMission : MissionTracker
{
	private static readonly int[] requirementVariations= new int[]{ 1, 2, 3, 4, 5 };
	
	private static readonly WeaponType[] requirementVariationsWeapons= new WeaponType[]{ WeaponType.NerfBat, WeaponType.WoodenRuler, WeaponType.Broom, WeaponType.Guitar, WeaponType.FireAxe};


	private WeaponType targetType;


	public PlayWithWeaponMission ()
	{
		requiredCount = ArrayTools.getRandomFromArray<int>( requirementVariations );

		targetType = ArrayTools.getRandomFromArray<WeaponType>( requirementVariationsWeapons );

		initializeDescriptions ();

		reset ();
	}


	protected override void initializeDescriptions()
	{
		descriptionFormatLong= "Play {0} missions with {1}.\n{2} left.";
		descriptionFormatLongOnePlay= "Play {0} missions with {1} in one play.";
		descriptionFormatShort= "Play {0} missions with {1}.";
		
		// The label comes from WeaponManager, so it must be set after targetType is chosen or
		// restored.
		targetDescriptor = WeaponManager.getName( targetType );
	}


	public override void reset()
	{
		count = 0;

		resetListeners ();
	}


	protected override void resetListeners()
	{
		// just in case...
		GameModule.gameStarting -= new System.Action (trackEvent);
		GameModule.gameStarting += new System.Action (trackEvent);
	}

	private void trackEvent()
	{
		WeaponType currentWeapon= WeaponData.currentWeapon;

		if( currentWeapon == targetType )
		{
			count ++;
		}

		// This check runs on every game start, even when a different weapon left the count
		// unchanged.
		if( count >= requiredCount )
		{
			// in case we exceed the count
			count = requiredCount;

			clear();

			dispatchCompleted();
		}
	}


	protected override void clear()
	{
		GameModule.gameStarting -= new System.Action (trackEvent);
	}


	public static string serialize( PlayWithWeaponMission _mission )
	{
		string serialized= defaultSerializer( _mission );

		// add tracker-specific data
		serialized += '!';
		serialized += (int)_mission.targetType;

		return serialized;
	}


	/**
	 * Returns a PlayWithWeaponMission
	 */ 
	public static PlayWithWeaponMission deserialize( string _serializedData )
	{
		// first pass
		MissionTracker tempMission= defaultDeserializer( MissionRuleType.PlayWithWeapon, _serializedData );

		// second pass
		string[] parts= _serializedData.Split( new char[]{ '!' } );

		// The weapon value is read from index 2 of the '!'-split string.
		int targetTypeInt= int.Parse( parts[2] );

		// cast
		PlayWithWeaponMission mission= (PlayWithWeaponMission)tempMission;

		mission.targetType = (WeaponType)targetTypeInt;

		mission.initializeDescriptions();

		return mission;
	}
}
