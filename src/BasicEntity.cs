/*
 * Base entity logic that holds an id and the engine that owns it. The hooks do nothing by default,
 * and destroy asks the engine to remove the entity with this id.
 */
using UnityEngine;

public class BasicEntity :IEntityLogic
{
	public int m_entityId;
	public FEntityEngine m_entityEngine;

	public int entityId
	{
		get { return m_entityId; }
		set { m_entityId = value; }
	}

	public FEntityEngine entityEngine
	{
		get { return m_entityEngine; }
		set { m_entityEngine = value; }
	}
		
	public virtual void init(){}
	public virtual void update(){}
	
	public virtual void destroy()
	{
		// Requires entityEngine to be assigned beforehand.
		m_entityEngine.removeEntity( m_entityId );
	}
	
	public virtual void handleCollision( FCollision collision, int separator ) {}
	public virtual void handleTouch( TouchEventType eventType, bool touchStartedFromInside, int touchId ) {}
}
