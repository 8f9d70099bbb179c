/*
 * Counts broken doors toward a target drawn at construction; reset zeroes the count and subscribes
 * to the door event, and reaching the target unsubscribes and dispatches completion.
 */
using UnityEngine;

public class BreakDoorMission : MissionTracker
{

	static readonly int[] requirementVariations = { 2, 5, 7, 10, 15 };



	public BreakDoorMission()
	{

		requiredCount = ArrayTools.getRandomFromArray( requirementVariations );

		initializeDescriptions();
		reset();

	}



	protected override void initializeDescriptions()
	{

		descriptionFormatLong = "Break {0} {1}.\n{2} left.";
		descriptionFormatLongOnePlay = "Break {0} {1} in one play.";
		descriptionFormatShort = "Break {0} {1}.";

		targetDescriptor = "Door";
		if( requiredCount > 1 )
		{

			targetDescriptor += "s";

		}

	}




	public override void reset()
	{

		count = 0;

		resetListeners();

	}



	protected override void resetListeners()
	{

		// Removing the handler first keeps repeated resets from subscribing it twice and counting
		// each break double.
		NextRoomDoor.doorBroken -= trackEvent;
		NextRoomDoor.doorBroken += trackEvent;

	}


	void trackEvent( NextRoomDoor _door )
	{

		count ++;

		if( count >= requiredCount )
		{

			// Clamps the count to the target before unsubscribing, so progress never shows above
			// it.
			count = requiredCount;
			clear();

			dispatchCompleted();

		}

	}



	protected override void clear()
	{
		
		NextRoomDoor.doorBroken -= trackEvent;

	}




}
