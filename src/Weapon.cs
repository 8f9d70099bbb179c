using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Weapon : MonoBehaviour
{
	public event Action<bool> AttackCompleted;
	public event Action<int> AttackStarted;
	public void BindDamagePointsToPlayer( Transform _player ) { }
	public void registerButtonReleased() { }
	public string getWalkAnimationName() { return null; }
	public void Attack() { }
	public void ComboAttack() { }
	public bool allowMoment() { return true; }
	public void enableFrenzyAttack( bool _enable ) { }
	public void AbortAttack() { }
}
