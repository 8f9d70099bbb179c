/*
 * Turns player input into movement, facing, attacks and animation by forwarding calls to
 * PlayerMovement, the current Weapon and PlayerAnimations. Two flags, attacking and moving, decide
 * whether the walk or idle animation plays once an attack or frenzy ends. Static Frenzy and
 * StarMode events are subscribed for the object's lifetime: frenzy aborts the current attack and
 * blocks new ones, and star mode scales the object up and back down with iTween. SetWeapon has to
 * run before Attack or any frenzy event, because those handlers call currentWeapon directly.
 */
using UnityEngine;
using System;
using System.Collections;

public class PlayerCharacter : MonoBehaviour
{
    #region Events
    public event Action attackEvent;
    public event Action attackButtonReleaseEvent;
    #endregion

    #region Private Members
    private PlayerAnimations animations;
    private PlayerMovement movement;
    private Weapon currentWeapon;
    private PlayerWeaponSelector weaponSelector;
    private bool attacking;
    private bool moving;

    /// <summary>
    /// Built once in Awake and reused for every scale tween; both share the name "sizeTween" and
    /// ignore the time scale, so they still run when game time is slowed.
    /// </summary>
    private Hashtable tweenLargeArgs;
    private Hashtable tweenSmallArgs;
    private ToggleTrailRenderer trail;
    #endregion

    #region MonoBehaviour API
    void Awake()
    {
        tweenLargeArgs = new Hashtable();
        tweenSmallArgs = new Hashtable();
        tweenLargeArgs.Add("scale", Vector3.one * 1.5f);
        tweenSmallArgs.Add("scale", Vector3.one);
        tweenLargeArgs.Add("ignoretimescale", true);
        tweenSmallArgs.Add("ignoretimescale", true);
        tweenLargeArgs.Add("time", 1.0f);
        tweenSmallArgs.Add("time", 0.7f);
        tweenLargeArgs.Add("easetype", iTween.EaseType.elastic);
        tweenSmallArgs.Add("easetype", iTween.EaseType.elastic);
        tweenLargeArgs.Add("name", "sizeTween");
        tweenSmallArgs.Add("name", "sizeTween");

        weaponSelector = GetComponentInChildren<PlayerWeaponSelector>();
        animations = GetComponent<PlayerAnimations>();
        movement = GetComponent<PlayerMovement>();
        
        // Removed again in OnDestroy, so the static events do not keep calling into a destroyed
        // component.
        StarMode.BonusSizeStarted += onSuperSize;
        StarMode.BonusSizeEnded += onsuperSizeEnded;
    }

    void onSuperSize()
    {
        // Stopping first keeps a grow tween and a shrink tween from running on the object at once.
        iTween.Stop(gameObject);
        iTween.ScaleTo(gameObject, tweenLargeArgs);
    }

    void onsuperSizeEnded()
    {
        if (gameObject != null && gameObject.activeSelf)
        {
            iTween.Stop(gameObject);
            iTween.ScaleTo(gameObject, tweenSmallArgs);
        }
    }

    void Start()
    {
        // The frenzy handlers call currentWeapon, so a frenzy event before SetWeapon has run would
        // hit a null weapon.
        Frenzy.FrenzyStarted += onFrenzyEnter;
        Frenzy.FrenzyEnded += onFrenzyEnd;
    }

    void OnDestroy()
    {
        if (currentWeapon != null)
        {
            currentWeapon.AttackCompleted -= onAttackCompleted;
        }

        iTween.Stop(gameObject);
        Frenzy.FrenzyStarted -= onFrenzyEnter;
        Frenzy.FrenzyEnded -= onFrenzyEnd;
        StarMode.BonusSizeStarted -= onSuperSize;
        StarMode.BonusSizeEnded -= onsuperSizeEnded;
    }
    #endregion

    #region Public API
    public void SetWeapon(WeaponType _weaponType)
    {
        // Unhooks the previous weapon's events before the new one subscribes, so handlers never
        // stack across weapon changes.
        RemoveWeapon();

        currentWeapon = weaponSelector.addWeapon(_weaponType);
        currentWeapon.BindDamagePointsToPlayer(transform);
        attackButtonReleaseEvent += currentWeapon.registerButtonReleased;

        currentWeapon.AttackCompleted += onAttackCompleted;

        trail = currentWeapon.GetComponentInChildren<ToggleTrailRenderer>();

        animations.setWalkAnimationName(currentWeapon.getWalkAnimationName());

        // On performance tier 0 to 2 the trail is destroyed; toggleTrail checks trail against null
        // before each use.
        if (TheDevice.performanceTier < 3 && trail != null)
        {
            Destroy(trail.gameObject);
        }
    }

    public void RemoveWeapon()
    {
        if (currentWeapon != null)
        {
            currentWeapon.AttackCompleted -= onAttackCompleted;
            attackButtonReleaseEvent -= currentWeapon.registerButtonReleased;
            trail = null;
            Destroy(currentWeapon.gameObject);
            currentWeapon = null;
        }
    }

    public void Attack()
    {
        Attack(false);
    }

    /// <summary>
    /// Ignored while a frenzy is active. Setting attacking keeps Move from starting the walk
    /// animation until onAttackCompleted clears it, and the weapon decides whether the player may
    /// move during the swing.
    /// </summary>
    public void Attack(bool Combo)
    {
        if (!Frenzy.isInFrenzy())
        {
            attacking = true;
            toggleTrail(true);

            if (Combo)
            {
                currentWeapon.ComboAttack();
            }
            else
            {
                currentWeapon.Attack();
            }

            movement.canMove = currentWeapon.allowMoment();

            animations.swingOnce(currentWeapon);

            if (attackEvent != null)
            {
                attackEvent();
            }
        }
    }

    /// <summary>
    /// The direction is always passed on, but the walk animation starts only on the change into
    /// moving and never while an attack is running.
    /// </summary>
    public void Move(Vector3 _direction)
    {
        movement.startMoving(_direction);
        
        if (!moving && !attacking)
        {
            moving = true;
            animations.walk();
        }
    }

    public void Stop()
    {
        moving = false;

        movement.stopMoving();

        // While an attack runs, idle is left to onAttackCompleted, which reads the now-false
        // moving flag.
        if (!attacking)
        {
            animations.idle();
        }
    }

    public void Look(Vector3 _rotation)
    {
        movement.setRotation(_rotation);
    }
    #endregion

    #region Private Methods (Internal events)
    private void toggleTrail(bool toggle)
    {
        if (trail != null)
        {
            trail.toggleTrailRenderer(toggle);
        }
    }

    /// <summary>
    /// Cancels any swing in progress and lets the player move freely, but locks rotation for the
    /// length of the frenzy.
    /// </summary>
    private void onFrenzyEnter()
    {
        toggleTrail(true);
        currentWeapon.enableFrenzyAttack(true);
        currentWeapon.AbortAttack();

        attacking = false;
        movement.canMove = true;
        movement.canRotate = false;
    }

    private void onFrenzyEnd()
    {
        toggleTrail(false);
        currentWeapon.enableFrenzyAttack(false);
        movement.canRotate = true;

        if (moving)
        {
            animations.walk();
        }
        else
        {
            animations.idle();
        }
    }

    /// <summary>
    /// Movement is unlocked first on every path. If hasQueuedAttacks is true, the next attack is
    /// chained straight in as a combo: Attack(true) sets attacking again and calls ComboAttack, and
    /// no walk or idle animation is chosen.
    /// </summary>
    private void onAttackCompleted(bool hasQueuedAttacks)
    {
        movement.canMove = true;

        // this may happen, even though we don't expect it
        if (Frenzy.isInFrenzy())
        {
            currentWeapon.AbortAttack();
            return;
        }

        toggleTrail(false);
        attacking = false;

        if (hasQueuedAttacks)
        {
            Attack(true);
        }
        else if (moving)
        {
            animations.walk();
        }
        else
        {
            animations.idle();
        }
    }
    #endregion
}
