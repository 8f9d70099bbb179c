/*
 * A fire-button entity whose touch area spans half the screen width by the full height. A touch
 * that begins there calls shootPressed on its ControllerGroup unless the button is locked.
 * Construction registers the entity with its engine. startAttention adds a sprite and queues
 * bouncing scale tweens on it, and stopAttention removes the sprite. An id of -1 marks an absent
 * entity or sprite.
 */
using UnityEngine;

public class ControllerButton : BasicEntity
{
	protected SpriteEngine spriteEngine;
	protected FontEngine p_fontEngine;
	protected ControllerGroup controller;
	protected Vector3 drawPosition = Vector3.zero;

	protected Quaternion m_rotation;
	protected float m_angle;
	protected float m_alpha = 1;
	protected float m_scale = 1;
	protected float m_touchScale = 4;
	protected bool m_heldDown;

	/// <summary>
	/// Id of the attention sprite, or -1 when none exists; addVisual and removeVisual keep to this
	/// rule.
	/// </summary>
	public int m_joystickButtonId = -1;
	/// <summary>
	/// While true, handleTouch ignores every touch.
	/// </summary>
	private bool isLocked;

	public ControllerButton( ControllerGroup _controllerGroup )
	{
		controller = _controllerGroup;
		// disable sets entityId to -1 before enable asks the engine for a fresh id.
		disable();
		enable();
	}

	public void enable()
	{
		enableJoystickButton();
	}

	public void disable()
	{
		disableJoystickButton();
	}

	public void lockControl()
	{
		isLocked = true;
	}

	public void unlockControl()
	{
		isLocked = false;
	}

	/// <summary>
	/// Only TouchBegan calls shootPressed and sets m_heldDown; every other event type is ignored.
	/// </summary>
	public override void handleTouch( TouchEventType _type, bool _started, int _touchId )
	{
		if( isLocked )
		{
			return;
		}

		switch( _type )
		{
			case TouchEventType.TouchBegan:
				controller.shootPressed();
				m_heldDown = true;
				break;
			default:
				break;
		}
	}
	
	/// <summary>
	/// Read only when enableJoystickButton registers the entity, so it affects later registrations.
	/// </summary>
	public void setScale( float _scale )
	{
		m_scale = _scale;
	}
	
	/// <summary>
	/// Used by addVisual to place the sprite; the entity position in enableJoystickButton does not
	/// read it.
	/// </summary>
	public void setPosition( Vector3 _pos )
	{
		drawPosition = _pos;
	}
	
	public void setRotation( Quaternion _rotation )
	{
		m_rotation = _rotation;
	}
	
	/// <summary>
	/// The angle and alpha are applied only when addVisual creates the sprite, so a sprite already
	/// shown keeps its old values.
	/// </summary>
	public void setAngle( float _angle )
	{
		m_angle = _angle;
	}

	public void setAlpha( float _alpha )
	{
		m_alpha = _alpha;
	}

	public void startAttention()
	{
		addVisual();
		float timer = 0.9f;
		// The six calls alternate their scale pairs between 2 to 1 and 1 to 2, each with a timer
		// of 0.9. Their final argument steps down by 0.9 per call, from 4.5 to 0.
		spriteEngine.addTweenToSprite( m_joystickButtonId, TweenProperty.scale, TweenStyle.out_bounce, Vector3.one * 2f, Vector3.one, timer, timer * 5f );
		spriteEngine.addTweenToSprite( m_joystickButtonId, TweenProperty.scale, TweenStyle.out_bounce, Vector3.one, Vector3.one * 2f, timer, timer * 4f );
		spriteEngine.addTweenToSprite( m_joystickButtonId, TweenProperty.scale, TweenStyle.out_bounce, Vector3.one * 2f, Vector3.one, timer, timer * 3f );
		spriteEngine.addTweenToSprite( m_joystickButtonId, TweenProperty.scale, TweenStyle.out_bounce, Vector3.one, Vector3.one * 2f, timer, timer * 2f );
		spriteEngine.addTweenToSprite( m_joystickButtonId, TweenProperty.scale, TweenStyle.out_bounce, Vector3.one * 2f, Vector3.one, timer, timer );
		spriteEngine.addTweenToSprite( m_joystickButtonId, TweenProperty.scale, TweenStyle.out_bounce, Vector3.one, Vector3.one * 2f, timer, 0f );
	}

	public void stopAttention()
	{
		removeVisual();
	}

	private void addVisual()
	{
		// When a sprite already exists, no second one is made, but startAttention still adds its
		// tweens to the existing sprite.
		if( m_joystickButtonId != -1)
		{
			return;
		}

		T2DSpriteFrame frame = T2DSpriteFrames.getFrame( T2DSpriteFrames.AttackButton );
		// A quarter of the screen width in scaled units; for example, a width of 960 with factor
		// 0.5 gives 120, and the sprite sits that far left of drawPosition.
		Vector3 controlOffset = (new Vector3 (Screen.width * Lantalin.screenInverseScaleFactor / 4.0f, 0, 0));
		Vector3 fireButtonPosition = drawPosition - controlOffset;
		
		// The sprite belongs to this entity, so the engine links it to entityId.
		m_joystickButtonId = entityEngine.createEntitySprite( entityId, spriteEngine, fireButtonPosition, frame  );
		spriteEngine.setSpriteOrder( m_joystickButtonId, ( int )GameLayers.CONTROL_BUTTON, false );
		spriteEngine.setSpriteAlpha( m_joystickButtonId, m_alpha );
		spriteEngine.setSpriteScale(m_joystickButtonId, 1f);
		spriteEngine.rotateSprite( m_joystickButtonId, new Vector3( 0, 0, m_angle ) );
	}
	
	private void removeVisual()
	{
		// Removes nothing when no sprite exists, then always resets the id to -1.
		if( m_joystickButtonId != -1 )
		{
			spriteEngine.removeSprite( m_joystickButtonId );
		}
		
		m_joystickButtonId = -1;
	}

	private void enableJoystickButton()
	{
		// Registers this object as the logic of a new entity, then sets its scale and places it a
		// quarter screen width along x.
		entityId = entityEngine.addEntity();
		entityEngine.initEntityLogic( entityId, this );
		entityEngine.setEntityVisualScale(entityId, m_scale );
		
		Vector3 controlOffset = (new Vector3 (Screen.width * Lantalin.screenInverseScaleFactor / 4.0f, 0, 0));
		entityEngine.setEntityPosition( entityId, controlOffset );
		
		// The touch vector is half the screen width by the full height; for example, a 1136 by 640
		// screen gives 568 by 640.
		float halfScreen = (Screen.width) / 2.0f;
		Vector2 rightSide = new Vector2( halfScreen, (float)Screen.height );
		entityEngine.setEntityTouchRect( entityId, rightSide , false );
	}
	
	private void disableJoystickButton()
	{
		// Removes the registered entity if there is one, then sets the id to -1 so that a repeat
		// call does nothing.
		if( entityId != -1 )
		{
			entityEngine.removeEntity( entityId  );
		}
		
		entityId = -1;
	}
}
