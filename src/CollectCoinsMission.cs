/*
 * Tracks coins picked up from both regular and bouncy coins, and completes once their summed value
 * reaches a randomly chosen target. The constructor picks the target and the text templates, then
 * subscribes through reset. trackEvent adds each pickup, clamps the count at the target,
 * unsubscribes and reports completion. serialize appends a one-play flag after the base fields,
 * and deserialize reads it back.
 */
using UnityEngine;

public class CollectCoinsMission : MissionTracker
{
	private static readonly int[] requirementVariations= new int[]{ 50, 100, 250, 300, 400, 500 };

	private static readonly int[] requirementVariationsPerPlay= new int[]{ 20, 40, 50, 60, 80, 100 };


	public CollectCoinsMission ()
	{
		// Unity's integer Random.Range excludes its maximum, so this gives a one-in-three chance
		// of a one-play mission, which draws from the smaller per-play targets.
		if( Random.Range(0, 3) == 0 )
		{
			clearAfterOnePlay= true;
		}

		if( clearAfterOnePlay == true )
		{
			requiredCount= ArrayTools.getRandomFromArray<int>( requirementVariationsPerPlay );
		}
		else
		{
			requiredCount= ArrayTools.getRandomFromArray<int>( requirementVariations );
		}

		initializeDescriptions ();

		reset ();
	}


	protected override void initializeDescriptions()
	{
		descriptionFormatLong = "Collect {0} {1}.\n{2} left.";
		descriptionFormatLongOnePlay= "Collect {0} {1} in one play.";
		descriptionFormatShort = "Collect {0} {1}.";
		
		targetDescriptor = "Coins";
	}
	

	public override void reset()
	{
		count = 0;

		resetListeners ();
	}


	protected override void resetListeners()
	{
		// just in case...
		CollectableCoin.coinPickedUp -= new System.Action<int> (trackEvent);
		CollectableBouncyCoin.coinPickedUp -= new System.Action<int> (trackEvent);

		CollectableCoin.coinPickedUp += new System.Action<int> (trackEvent);
		CollectableBouncyCoin.coinPickedUp += new System.Action<int> (trackEvent);
	}


	private void trackEvent( int _coinValue )
	{
		// Each pickup adds its coin value, not one: at 45 of 50, a 10-value pickup gives 55, which
		// is clamped to 50.
		count += _coinValue;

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
		CollectableCoin.coinPickedUp -= new System.Action<int> (trackEvent);
		CollectableBouncyCoin.coinPickedUp -= new System.Action<int> (trackEvent);
	}


	public static string serialize( CollectCoinsMission _mission )
	{
		string serialized= defaultSerializer( _mission );

		// add tracker-specific data
		serialized += '!';
		serialized += (_mission.clearAfterOnePlay == true)? "1": "0";

		return serialized;
	}


	/**
	 * Returns a CollectCoinsMission
	 */ 
	public static CollectCoinsMission deserialize( string _serializedData )
	{
		// first pass
		MissionTracker tempMission= defaultDeserializer( MissionRuleType.CollectCoins, _serializedData );

		// second pass
		string[] parts= _serializedData.Split( new char[]{ '!' } );

		// cast
		CollectCoinsMission mission= (CollectCoinsMission)tempMission;

		// Reads the flag from index 2 of the '!'-split string; any positive number counts as true.
		mission.clearAfterOnePlay= (int.Parse( parts[2] ) > 0)? true: false;

		return mission;
	}
}
