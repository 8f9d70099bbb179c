/*
 * Combines separate speed multipliers into one movement speed and one attack animation speed and
 * broadcasts them through three events. Every property setter stores its factor and recalculates
 * at once. SloMo and PowerupSpeed events drive the slow-motion and bonus factors. Start sends the
 * first totals, so listeners that subscribed in Awake receive starting values. Each factor
 * defaults to 1 and leaves the products unchanged until it is set.
 */
using UnityEngine;
using System;

public class PlayerSpeed : MonoBehaviour
{
	public event Action<float> attackAnimationSpeedChange;
	public event Action<float> movementAnimationSpeedChange;
	public event Action<float> movementSpeedChange;

	// Bonus Speed
	private float m_bonusSpeedModifier = 1.0f;
	public float bonusSpeedModifier {
		get {
			return m_bonusSpeedModifier;
		}
		set {
			m_bonusSpeedModifier = value;        
			recalculateTotals();
		}
	}

	// SloMo
	private float m_slowMotionModifier = 1.0f;
	public float slowMotionModifier {
		get {
			return m_slowMotionModifier;
		}
		set {
			m_slowMotionModifier = value;        
			recalculateTotals();
		}
	}

	// Sprinting
	private float m_sprintingModifier = 1.0f;
	public float sprintingModifier {
		get {
			return m_sprintingModifier;
		}
		set {
			m_sprintingModifier = value;        
			recalculateTotals();
		}
	}

	// Weapon type
	private float m_weaponSpeedModifier = 1.0f;
	public float weaponSpeedModifier {
		get {
			return m_weaponSpeedModifier;
		}
		set {
			m_weaponSpeedModifier = value;        
			recalculateTotals();
		}
	}

	// Weapon type (move speed)
	private float m_weaponMoveSpeedModifier = 1.0f;
	public float weaponMoveSpeedModifier {
		get {
			return m_weaponMoveSpeedModifier;
		}
		set {
			m_weaponMoveSpeedModifier = value;        
			recalculateTotals();
		}
	}

	// Shoes
	private float m_shoeSpeedModifier = 1.0f;
	public float shoeSpeedModifier {
		get {
			return m_shoeSpeedModifier;
		}
		set {
			m_shoeSpeedModifier = value;        
			recalculateTotals();
		}
	}


	// Size
	private float m_sizeSpeedModifier = 1.0f;
	public float sizeSpeedModifier {
		get {
			return m_sizeSpeedModifier;
		}
		set {
			m_sizeSpeedModifier = value;        
			recalculateTotals();
		}
	}

	public void Awake()
	{
		initializeListeners();
	}

	public void Start()
	{
		recalculateTotals();
	}

	/// <summary>
	/// Static events hold their handlers, so without this the destroyed component would keep
	/// receiving calls.
	/// </summary>
	public void OnDestroy()
	{
		SloMo.timeFlowChanged -= onTimeScaleChange;
		PowerupSpeed.BonusSpeedStarted -= onBonusSpeedEnable;
		PowerupSpeed.BonusSpeedEnded -= onBonusSpeedDisable;
	}

	public void initializeListeners()
	{
		// Removing before adding keeps a repeated call from subscribing the same handler twice.
		SloMo.timeFlowChanged -= onTimeScaleChange;
		SloMo.timeFlowChanged += onTimeScaleChange;

		// Double Speed
		PowerupSpeed.BonusSpeedStarted -= onBonusSpeedEnable;
		PowerupSpeed.BonusSpeedStarted += onBonusSpeedEnable;
		PowerupSpeed.BonusSpeedEnded -= onBonusSpeedDisable;
		PowerupSpeed.BonusSpeedEnded += onBonusSpeedDisable;

	}

	private void recalculateTotals()
	{
		// Movement leaves out the weapon attack factor. For example, bonus 1.5 and shoes 1.2 with
		// the rest at 1 give 1.8.
		float targetSpeed = bonusSpeedModifier * slowMotionModifier * sprintingModifier * weaponMoveSpeedModifier * shoeSpeedModifier * sizeSpeedModifier;
		// Attack speed ignores sprinting, weapon move speed and size, so sprinting never speeds up
		// attacks.
		float attackAnimationTargetSpeed = bonusSpeedModifier * slowMotionModifier * weaponSpeedModifier * shoeSpeedModifier;

		if (attackAnimationSpeedChange != null) attackAnimationSpeedChange(attackAnimationTargetSpeed);
		// Movement animation and movement speed always receive the same value.
		if (movementAnimationSpeedChange != null) movementAnimationSpeedChange(targetSpeed);
		if (movementSpeedChange != null) movementSpeedChange(targetSpeed);
	}


	#region Listeners

	private void onTimeScaleChange(float _newTimeScale)
	{
		// Below 1 the factor is the reciprocal, so 0.5 gives 2. At or above 1 it equals the scale,
		// so 2 also gives 2. A positive scale therefore never yields a factor under 1.
		if (_newTimeScale == 1.0f) {
			m_slowMotionModifier = 1f;
		} else
		if (_newTimeScale < 1.0f) {
			m_slowMotionModifier = 1.0f / _newTimeScale;
		} else {
			m_slowMotionModifier = 1f * _newTimeScale;
		}

		// The backing field was written directly, bypassing the setter, so the totals must be
		// recalculated here.
		recalculateTotals();
	}

	// <summary>
	// Sets the Level for SpeedController
	// </summary>	
	public void setSpeedModifier(int level)
	{
		// Shoe levels 1 to 5 add 10 percent each, so level 3 gives 1.3. Any other level, including
		// 0 or negative, resets the factor to 1.
		switch (level) {
		case 1:
			shoeSpeedModifier = 1.1f;
			break;
		case 2:
			shoeSpeedModifier = 1.2f;
			break;
		case 3:
			shoeSpeedModifier = 1.3f;
			break;
		case 4:
			shoeSpeedModifier = 1.4f;
			break;
		case 5:
			shoeSpeedModifier = 1.5f;
			break;
		default:
			shoeSpeedModifier = 1;
			break;
		}
	}

	// Move Speed
	void onBonusSpeedEnable()
	{
		// Through the setter this multiplies both movement and attack speed by 1.5 until the end
		// event restores 1.
		bonusSpeedModifier = 1.5f;
	}

	void onBonusSpeedDisable()
	{
		bonusSpeedModifier = 1.0f;
	}
	#endregion
}
