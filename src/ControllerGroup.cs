/*
 * Connects on-screen input to a player character. The constructor calls createController, which
 * sets m_enabled and runs initialize: that subscribes shootPressed to the static HitCollider press
 * event and, when showUI is true, creates a joystick whose move and release events drive the
 * character, plus a hit-button visual. The character and moving component are assigned through
 * their properties after construction. destroyController undoes this wiring, and the lock, unlock
 * and attention methods forward to the joystick, the hit-button visual or HitCollider.
 */
using UnityEngine;


public class ControllerGroup {
	// --------------------------------------------- PROTECTED --------------------------------------------- //
	protected PlayerMovement m_movingComponent;
	protected PlayerCharacter m_character;

	protected bool m_enabled;

	protected float m_scale = 1;
	protected float m_alpha = 1;

	protected EntityTransform m_transform;

	protected float m_angle = 0;
	protected Quaternion m_rotation = Quaternion.identity;
	protected Vector3 m_controllerPosition;

	protected SimpleJoystick m_joystick;
	protected DummyHitButtonVisual m_joystickRight;

	protected Vector3 m_joystickPositionLeft = Vector3.zero;
	protected Vector3 m_joystickPositionRight = Vector3.zero;

	protected Vector2 m_lastJoystickPosition = Vector2.zero;

	bool showUI = true;

	public ControllerGroup(EntityTransform _transform, bool _showUI) {
		m_transform = _transform;
		showUI = _showUI;
		createController ();
	}

	public PlayerMovement movingComponent {
		get { return m_movingComponent; }
		set { m_movingComponent = value; }
	}

	public PlayerCharacter character {
		get { return m_character; }
		set { m_character = value; }
	}
		
	// initialize() of instance //
	protected void initialize(){
		// HitCollider.onPress is static, so each enabled group adds one handler that stays until
		// destroyController removes it.
		HitCollider.onPress += shootPressed;
		HitCollider.enable ();

		if (showUI) {
			m_joystick = SimpleJoystick.createController ();
			m_joystick.joystickMove += joystickUpdate;
			m_joystick.joystickReleased += joystickReleased;

			m_joystickRight = DummyHitButtonVisual.create ();
		}
	}

	public void shootPressed() {
		m_character.Attack ();
	}

	public void joystickUpdate(Vector3 _direction){
		// Joystick x and y map to world x and z, and the facing yaw comes from atan2(-y, x); for
		// example, direction (1,0) gives yaw 0 and move (1,0,0), while (0,1) gives yaw -90 and
		// move (0,0,1).
		m_character.Look (new Vector3(0, Mathf.Atan2(-1 * _direction.y, _direction.x) * Mathf.Rad2Deg,0));
		m_character.Move (new Vector3(_direction.x, 0,_direction.y));
	}

	public void joystickReleased(){
		if (m_character != null) {
			m_character.Stop ();
		}
	}

	// --------------------------------------------- DESTROY --------------------------------------------- //
	public void destroyController() {
		// Stops the character first so it does not keep the last joystick movement after input is
		// removed.
		joystickReleased ();

		m_enabled = false;

		if (m_joystick != null) {
			m_joystick.joystickMove -= joystickUpdate;
			m_joystick.joystickReleased -= joystickReleased;
			m_joystick.destroy ();
			m_joystick = null;
		}

		if (m_joystickRight != null) {
			m_joystickRight.destroy ();
		}

		HitCollider.disable ();
		HitCollider.onPress -= shootPressed;
	}

	// --------------------------------------------- CREATE  --------------------------------------------- //
	public void createController() {
		// Guard against running initialize twice, which would add shootPressed to onPress a second
		// time; destroyController clears the flag so the group can be created again.
		if (m_enabled) {
			return;
		}
		m_enabled = true;

		initialize ();
	}
		
	// --------------------------------------------- UI  --------------------------------------------- //
	public void lockMovement(){
		m_joystick.lockController ();
	}

	public void unlockMovement(){
		m_joystick.unLockController ();
	}

	public void unlockAttack(){
		HitCollider.enable ();
	}

	public void attentionMove(){
		m_joystick.startAttention ();
	}

	public void lockAttack(){
		HitCollider.disable ();
	}

	public void attentionAttack(){
		m_joystickRight.startAttention ();
	}

	public void stopMoveAttention(){
		m_joystick.stopAttention ();
	}

	public void clearAttentionAndHideAttack(){
		m_joystickRight.stopAttenttionAndDestroy ();
	}
}
