using System;
using UnityEngine;

public abstract class MissionTracker
{
	public int requiredCount;
	public int count;
	protected bool clearAfterOnePlay;
	protected string descriptionFormatLong;
	protected string descriptionFormatLongOnePlay;
	protected string descriptionFormatShort;
	protected string targetDescriptor;

	public event Action completedEvent;

	public static MissionTracker create( MissionRuleType _type ) { return null; }
	public static string serializeState( MissionRuleType _type, MissionTracker _tracker ) { return null; }
	public static MissionTracker deserializeState( MissionRuleType _type, string _state ) { return null; }

	protected virtual void initializeDescriptions() { }
	public virtual void reset() { }
	protected virtual void resetListeners() { }
	protected virtual void clear() { }
	protected void dispatchCompleted() { }
	protected static string defaultSerializer( MissionTracker _tracker ) { return null; }
	protected static MissionTracker defaultDeserializer( MissionRuleType _type, string _state ) { return null; }

	public void initialize() { }
	public void forceCompletion() { }
	public string getLongText() { return null; }
	public string getShortText() { return null; }
	public void clearTrackerEventListeners() { }
}
