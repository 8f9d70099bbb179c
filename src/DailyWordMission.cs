/*
 * Counts completed daily words and completes when the count reaches a random target of 1 to 5; the
 * word and reward passed with each event are ignored. reset zeroes the count and subscribes. On
 * completion the count is clamped and the handler unsubscribed before completion is reported.
 */
using UnityEngine;

public class DailyWordMission : MissionTracker
{
	private static readonly int[] requirementVariations= new int[]{ 1, 2, 3, 4, 5 };
	


	public DailyWordMission ()
	{
		requiredCount = ArrayTools.getRandomFromArray<int>( requirementVariations );
		
		initializeDescriptions ();
		
		reset ();
	}
	

	protected override void initializeDescriptions()
	{
		descriptionFormatLong= "Complete {0} {1}.\n{2} left.";
		descriptionFormatLongOnePlay= "Complete {0} {1} in one play.";
		descriptionFormatShort= "Complete {0} {1}";
		
		targetDescriptor = "Daily Word";
		// Any target above 1 makes the label plural, giving "Daily Words".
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
		DailyChallengeModule.wordCompletedEvent -= new System.Action<string, int>( trackEvent );
		
		DailyChallengeModule.wordCompletedEvent += new System.Action<string, int>( trackEvent );
	}
	
	private void trackEvent( string _word, int _rewardAmount )
	{
		count ++;
		
		if( count >= requiredCount )
		{
			// in case we exceed the count
			count = requiredCount;
			
			clear();
			
			dispatchCompleted();
		}
	}
	
	
	protected override  void clear()
	{
		DailyChallengeModule.wordCompletedEvent -= new System.Action<string, int>( trackEvent );
	}
}
