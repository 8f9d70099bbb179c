/*
 * The rule of a mission: counts what the player does (through the game's static events) up to
 * requiredCount and then says completed. A mission made to be done in one play starts its count over
 * at every round. Its state is kept as text: "requiredCount!count", then what a kind adds.
 */
using System;

public abstract class MissionTracker
{
	/// <summary>
	/// Progress toward the goal: getLongText shows the part still to do as requiredCount - count.
	/// </summary>
	public int requiredCount;
	public int count;
	/// <summary>
	/// When true, initialize hooks reset to GameModule.gameStarting, and clearTrackerEventListeners
	/// unhooks it.
	/// </summary>
	protected bool clearAfterOnePlay;
	/// <summary>
	/// {0} is requiredCount, {1} targetDescriptor and {2} what is left; the one-play and short
	/// formats get only {0} and {1}.
	/// </summary>
	protected string descriptionFormatLong;
	protected string descriptionFormatLongOnePlay;
	protected string descriptionFormatShort;
	protected string targetDescriptor;

	public event Action completedEvent;

	/// <summary>
	/// Gives null for a kind not listed here, and defaultDeserializer then gives null too.
	/// </summary>
	public static MissionTracker create( MissionRuleType _type )
	{
		switch( _type )
		{
			case MissionRuleType.CollectCoins:
				return new CollectCoinsMission();
			case MissionRuleType.BreakDoor:
				return new BreakDoorMission();
			case MissionRuleType.CollectPowerups:
				return new CollectPowerupsMission();
			case MissionRuleType.BreakProps:
				return new BreakPropsMission();
			case MissionRuleType.PlayWithWeapon:
				return new PlayWithWeaponMission();
			case MissionRuleType.CompleteDailyWords:
				return new DailyWordMission();
			case MissionRuleType.UseBoosts:
				return new UseBoostMission();
		}
		return null;
	}

	/// <summary>
	/// Four kinds write their own state; every other kind writes only the two counts.
	/// </summary>
	public static string serializeState( MissionRuleType _type, MissionTracker _tracker )
	{
		switch( _type )
		{
			case MissionRuleType.CollectCoins:
				return CollectCoinsMission.serialize( (CollectCoinsMission)_tracker );
			case MissionRuleType.CollectPowerups:
				return CollectPowerupsMission.serialize( (CollectPowerupsMission)_tracker );
			case MissionRuleType.PlayWithWeapon:
				return PlayWithWeaponMission.serialize( (PlayWithWeaponMission)_tracker );
			case MissionRuleType.UseBoosts:
				return UseBoostMission.serialize( (UseBoostMission)_tracker );
		}
		// For example, requiredCount 10 and count 4 give "10", the MissionTracker separator, then
		// "4".
		return defaultSerializer( _tracker );
	}

	public static MissionTracker deserializeState( MissionRuleType _type, string _state )
	{
		switch( _type )
		{
			case MissionRuleType.CollectCoins:
				return CollectCoinsMission.deserialize( _state );
			case MissionRuleType.CollectPowerups:
				return CollectPowerupsMission.deserialize( _state );
			case MissionRuleType.PlayWithWeapon:
				return PlayWithWeaponMission.deserialize( _state );
			case MissionRuleType.UseBoosts:
				return UseBoostMission.deserialize( _state );
		}
		return defaultDeserializer( _type, _state );
	}

	protected virtual void initializeDescriptions() { }
	public virtual void reset() { }
	protected virtual void resetListeners() { }
	protected virtual void clear() { }

	/// <summary>
	/// With no listener attached this does nothing.
	/// </summary>
	protected void dispatchCompleted()
	{
		if( completedEvent != null )
		{
			completedEvent();
		}
	}

	protected static string defaultSerializer( MissionTracker _tracker )
	{
		return _tracker.requiredCount.ToString() + PreservedDataSeparators.MissionTracker + _tracker.count;
	}

	/**
	 * Returns the tracker of the kind with its counts restored, not yet listening (see initialize).
	 */
	protected static MissionTracker defaultDeserializer( MissionRuleType _type, string _state )
	{
		MissionTracker tracker = create( _type );
		if( tracker == null )
		{
			return null;
		}
		tracker.clear();

		// The state must hold both numbers before any extra text; a missing part or a non-number
		// makes the parsing below throw.
		string[] parts = _state.Split( PreservedDataSeparators.MissionTracker );
		tracker.requiredCount = int.Parse( parts[0] );
		tracker.count = int.Parse( parts[1] );
		// Runs only after both counts are restored.
		tracker.initializeDescriptions();

		return tracker;
	}

	/**
	 * Starts listening for what the mission counts.
	 */
	public void initialize()
	{
		resetListeners();

		if( clearAfterOnePlay == true )
		{
			// Removing before adding keeps one subscription however often initialize is called.
			GameModule.gameStarting -= reset;
			GameModule.gameStarting += reset;
		}
	}

	/// <summary>
	/// The count jumps to the goal and listening stops before completedEvent fires, so nothing
	/// counts on after completion.
	/// </summary>
	public void forceCompletion()
	{
		count = requiredCount;
		clearTrackerEventListeners();
		dispatchCompleted();
	}

	public string getLongText()
	{
		if( clearAfterOnePlay == true )
		{
			return string.Format( descriptionFormatLongOnePlay, requiredCount, targetDescriptor );
		}
		// For example, requiredCount 10 and count 4 put 6 in {2}.
		return string.Format( descriptionFormatLong, requiredCount, targetDescriptor, requiredCount - count );
	}

	public string getShortText()
	{
		return string.Format( descriptionFormatShort, requiredCount, targetDescriptor );
	}

	public void clearTrackerEventListeners()
	{
		clear();

		// Removing reset does nothing harmful if it was never added.
		GameModule.gameStarting -= reset;
	}
}
