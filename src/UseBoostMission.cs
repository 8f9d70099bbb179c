/*
 * Counts the boosts active when the boost selection is set, either any boost or one randomly
 * chosen kind, and completes at a random target of 1 to 5. The constructor picks the target and
 * the mode, and reset subscribes trackEvent, which updates and clamps the count and then reports
 * completion. serialize appends the mode flag and the target kind. deserialize restores both,
 * falling back to a random kind when the stored one is not listed, and then rebuilds the
 * descriptions.
 */
using UnityEngine;

public class UseBoostMission : MissionTracker
{
	private static readonly int[] requirementVariations= new int[]{ 1, 2, 3, 4, 5 };
	
	private static readonly BoostType[] targetVariations= new BoostType[]{ BoostType.EndBlast, BoostType.ExtraTime, BoostType.ExtraMultiplier };


	private BoostType targetType;
	
	private bool isTargetSpecific= false;


	public UseBoostMission ()
	{
		requiredCount = ArrayTools.getRandomFromArray<int>( requirementVariations );

		// There are even odds of a targeted mission. In untargeted mode targetType keeps its
		// default value and is still serialized.
		isTargetSpecific = (Random.Range(0, 2) == 0)? false: true;

		if( isTargetSpecific == true )
		{
			targetType = ArrayTools.getRandomFromArray<BoostType>( targetVariations );
		}

		initializeDescriptions ();
		
		reset ();
	}


	protected override void initializeDescriptions()
	{
		descriptionFormatLong= "Use {0} {1}.\n{2} left.";
		descriptionFormatShort= "Use {0} {1}";

		if( isTargetSpecific == true )
		{
			switch( targetType )
			{
				case BoostType.EndBlast:
				{
					targetDescriptor= "Final rage";
				}
				break;

				case BoostType.ExtraTime:
				{
					targetDescriptor= "Extra time";
				}
				break;

				case BoostType.ExtraMultiplier:
				{
					targetDescriptor= "Score multiplier";
				}
				break;
			}

			// This gives labels such as "Extra time boost", which become "Extra time boosts" below
			// for targets above 1.
			targetDescriptor += " boost";
		}
		else
		{
			targetDescriptor = "Boost";
		}

		if( requiredCount > 1 )
		{
			targetDescriptor += "s";
		}
	}
	
	
	public override void reset()
	{
		count = 0;
		
		resetListeners ();
	}
	
	
	protected override void resetListeners()
	{
		// just in case...
		BoostSelectModuleNGUI.activeBoostsSetEvent -= new System.Action<BoostType[]> (trackEvent);

		BoostSelectModuleNGUI.activeBoostsSetEvent += new System.Action<BoostType[]> (trackEvent);
	}

	private void trackEvent( BoostType[] _activeBoosts )
	{
		// A null or empty selection counts nothing and skips the completion check.
		if( _activeBoosts == null || _activeBoosts.Length < 1 )
		{
			return;
		}

		if( isTargetSpecific == true )
		{
			// A targeted mission counts at most one per event, however many times the kind appears
			// in the array.
			for( int i= _activeBoosts.Length-1; i > -1; i-- )
			{
				if( _activeBoosts[i] == targetType )
				{
					count ++;

					break;
				}
			}
		}
		else
		{
			// Untargeted mode counts every active boost: at 1 of 2 with three boosts active, the
			// count becomes 4 and is clamped to 2.
			count += _activeBoosts.Length;
		}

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
		BoostSelectModuleNGUI.activeBoostsSetEvent -= new System.Action<BoostType[]> (trackEvent);
	}


	public static string serialize( UseBoostMission _mission )
	{
		string serialized= defaultSerializer( _mission );

		// add tracker-specific data
		serialized += '!';
		serialized += (_mission.isTargetSpecific == true)? "1": "0";
		serialized += '!';
		serialized += (int)_mission.targetType;

		return serialized;
	}


	/**
	 * Returns a UseBoostMission
	 */ 
	public static UseBoostMission deserialize( string _serializedData )
	{
		// first pass
		MissionTracker tempMission= defaultDeserializer( MissionRuleType.UseBoosts, _serializedData );


		// second pass
		string[] parts= _serializedData.Split( new char[]{ '!' } );

		int isTargetSpecificInt= int.Parse( parts[2] );
		int targetTypeInt= int.Parse( parts[3] );


		// cast
		UseBoostMission mission= (UseBoostMission)tempMission;

		// target-specific data
		mission.isTargetSpecific= (isTargetSpecificInt > 0)? true: false;

		BoostType targetType= (BoostType)targetTypeInt;

		// An unlisted stored value falls back to a random listed kind, so the switch in
		// initializeDescriptions always finds a matching case.
		if( ArrayTools.arrayContains<BoostType>( targetVariations, targetType ) == true )
		{
			mission.targetType = targetType;
		}
		else
		{
			mission.targetType = ArrayTools.getRandomFromArray<BoostType>( targetVariations );
		}
		
		mission.initializeDescriptions();

		return mission;
	}
}
