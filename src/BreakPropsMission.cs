/*
 * The mission to break a number of props.
 */
using UnityEngine;

public class BreakPropsMission : MissionTracker
{

	static readonly int[] requirementVariations = { 25, 50, 100, 200, 300 };



	public BreakPropsMission()
	{

		// Each mission picks one of the five counts at random, and that count also decides the
		// singular or plural word below.
		requiredCount = ArrayTools.getRandomFromArray( requirementVariations );

		initializeDescriptions();
		reset();

	}



	protected override void initializeDescriptions()
	{

		descriptionFormatLong = "Break {0} {1}.\n{2} left.";
		descriptionFormatLongOnePlay = "Break {0} {1} in one play.";
		descriptionFormatShort = "Break {0} {1}.";

		targetDescriptor = "Prop";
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

		// Removing before adding keeps a repeated reset from subscribing trackEvent twice, which
		// would count each broken prop twice.
		BaseProp.PropDestroyed -= trackEvent;
		BaseProp.PropDestroyed += trackEvent;

	}


	void trackEvent( BaseProp _prop )
	{

		count ++;

		if( count >= requiredCount )
		{

			// Clamping keeps the shown progress at the target, e.g. 25 of 25, and clear() stops
			// any further counting.
			count = requiredCount;
			clear();

			dispatchCompleted();

		}

	}



	protected override void clear()
	{
		
		BaseProp.PropDestroyed -= trackEvent;

	}




}
