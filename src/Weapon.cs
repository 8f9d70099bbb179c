/*
 * A weapon in the player's hand: its attacks in combo order. An attack starts (AttackStarted with its
 * index), its damage point hits at the attack's frame, and it completes when its animation ends;
 * presses during an attack queue the next one of the combo, which AttackCompleted reports. In frenzy
 * the first attack's damage point hits again and again.
 */
using System;
using System.Collections;
using UnityEngine;

public class Weapon : MonoBehaviour
{
	private const float FRAME_TIME = 1f / 30f;
	private const float FRENZY_HIT_INTERVAL = 0.25f;

	public event Action<bool> AttackCompleted;
	public event Action<int> AttackStarted;

	public WeaponType type;
	[SerializeField] private string walkAnimationName = "walk";
	[SerializeField] private Attack[] attacks = new Attack[0];

	private int currentAttack = -1;
	private bool attackQueued;
	private bool frenzyAttack;
	private float nextFrenzyHit;

	public Attack getCurrentAttack()
	{
		return currentAttack < 0 ? null : attacks[ currentAttack ];
	}

	public void BindDamagePointsToPlayer( Transform _player )
	{
		foreach( Attack attack in attacks )
			if( attack.damagePoint != null )
				attack.damagePoint.transform.parent = _player;
	}

	public void registerButtonReleased()
	{
	}

	public string getWalkAnimationName()
	{
		return walkAnimationName;
	}

	public void Attack()
	{
		if( currentAttack >= 0 )
		{
			attackQueued = true;
			return;
		}
		startAttack( 0 );
	}

	public void ComboAttack()
	{
		startAttack( ( currentAttack + 1 ) % attacks.Length );
	}

	public bool allowMoment()
	{
		return currentAttack < 0 || attacks[ currentAttack ].canMove;
	}

	public void enableFrenzyAttack( bool _enable )
	{
		frenzyAttack = _enable;
	}

	public void AbortAttack()
	{
		StopAllCoroutines();
		currentAttack = -1;
		attackQueued = false;
	}

	private void startAttack( int _index )
	{
		StopAllCoroutines();
		currentAttack = _index;
		attackQueued = false;
		if( AttackStarted != null )
			AttackStarted( _index );
		StartCoroutine( swing( attacks[ _index ] ) );
	}

	private IEnumerator swing( Attack _attack )
	{
		float hitTime = _attack.animationFrame * FRAME_TIME;
		float length = _attack.animation != null ? _attack.animation.length : hitTime;
		yield return new WaitForSeconds( hitTime );
		if( _attack.damagePoint != null )
			_attack.damagePoint.applyDamage( _attack.damage, _attack.damagaFallofType );
		yield return new WaitForSeconds( Mathf.Max( 0f, length - hitTime ) );
		bool queued = attackQueued;
		if( !queued )
			currentAttack = -1;
		attackQueued = false;
		if( AttackCompleted != null )
			AttackCompleted( queued );
	}

	void Update()
	{
		if( !frenzyAttack || attacks.Length == 0 || Time.time < nextFrenzyHit )
			return;
		nextFrenzyHit = Time.time + FRENZY_HIT_INTERVAL;
		if( attacks[ 0 ].damagePoint != null )
			attacks[ 0 ].damagePoint.applyDamage( attacks[ 0 ].damage, attacks[ 0 ].damagaFallofType );
	}
}
