/*
 * Tracks collected power-ups, either of any kind or of one randomly chosen kind, and completes the
 * mission when the count reaches a random target. The constructor decides between the two modes.
 * reset clears the count and subscribes trackEvent to the collection event, and trackEvent
 * unsubscribes and reports completion when the target is reached. serialize appends the mode flag
 * and the target kind after the base fields. deserialize restores both and rebuilds the
 * descriptions, since the label depends on them.
 */
using UnityEngine;

public class CollectPowerupsMission : MissionTracker
{
	private static readonly int[] requirementVariations= new int[]{ 2, 3, 4, 5, 8, 10 };

	private static readonly int[] requirementVariationsTargeted= new int[]{ 1, 2, 3, 4, 5 };

	private static readonly PowerupType[] targetVariations= new PowerupType[]{ PowerupType.Disco, PowerupType.Speed, PowerupType.Freeze };


	private PowerupType targetType;

	private bool isTargetSpecific= false;


	public CollectPowerupsMission ()
	{
		// Two in three missions target a single kind and draw their target from the smaller list.
		if( Random.Range(0, 3) != 0 )
		{
			isTargetSpecific= true;

			requiredCount= ArrayTools.getRandomFromArray<int>( requirementVariationsTargeted );

			targetType= ArrayTools.getRandomFromArray<PowerupType>( targetVariations );
		}
		else
		{
			isTargetSpecific= false;

			requiredCount= ArrayTools.getRandomFromArray<int>( requirementVariations );
		}

		initializeDescriptions ();

		reset ();
	}
	

	protected override void initializeDescriptions()
	{
		if( isTargetSpecific == true )
		{
			descriptionFormatLong= "Collect {0} {1}.\n{2} left.";
			descriptionFormatLongOnePlay= "Collect {0} {1} in one play.";
			descriptionFormatShort= "Collect {0} {1}.";

			// Size is not among the kinds the constructor picks, and it shares the fallback label
			// with any unlisted value.
			switch( targetType )
			{
				case PowerupType.Size:
				default:
				{
					targetDescriptor= "Mushroom";
				}
				break;
				
				case PowerupType.Disco:
				{
					targetDescriptor= "Disco ball";
				}
				break;
				
				case PowerupType.Speed:
				{
					targetDescriptor= "Energy drink";
				}
				break;
				
				case PowerupType.Freeze:
				{
					targetDescriptor= "Timestop";
				}
				break;
			}
		}
		else
		{
			descriptionFormatLong= "Collect {0} {1}.\n{2} left.";
			descriptionFormatLongOnePlay= "Collect {0} {1} in one play.";
			descriptionFormatShort= "Collect {0} {1}.";
			
			targetDescriptor = "Powerup";
		}
		
		// Pluralises after the label is chosen: a target of 1 keeps "Mushroom", while 3 turns
		// "Disco ball" into "Disco balls".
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
		PowerUpItem.collectedEvent -= new System.Action<PowerUpItem> (trackEvent);

		// The removal above keeps a repeated reset from subscribing twice, which would count each
		// power-up twice. A new delegate removes the old one because delegates compare by target
		// and method.
		PowerUpItem.collectedEvent += new System.Action<PowerUpItem> (trackEvent);
	}

	private void trackEvent( PowerUpItem _powerup )
	{
		if( isTargetSpecific == true )
		{
			// In targeted mode, other kinds still reach the completion check below but leave the
			// count unchanged.
			if( _powerup.powerupType == targetType )
			{
				count ++;
			}
		}
		else
		{
			count ++;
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
		PowerUpItem.collectedEvent -= new System.Action<PowerUpItem> (trackEvent);
	}


	public static string serialize( CollectPowerupsMission _mission )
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
	 * Returns a CollectPowerupsMission
	 */ 
	public static CollectPowerupsMission deserialize( string _serializedData )
	{
		// first pass
		MissionTracker tempMission= defaultDeserializer( MissionRuleType.CollectPowerups, _serializedData );

		// second pass
		string[] parts= _serializedData.Split( new char[]{ '!' } );

		int isTargetSpecificInt= int.Parse( parts[2] );
		int targetTypeInt= int.Parse( parts[3] );


		// cast
		CollectPowerupsMission mission= (CollectPowerupsMission)tempMission;
		
		// target-specific data
		mission.isTargetSpecific= (isTargetSpecificInt > 0)? true: false;

		mission.targetType = (PowerupType)targetTypeInt;

		mission.initializeDescriptions();

		return mission;
	}
}
