/*
 * Serializable settings for one attack: animation clip and frame, whether the character can move,
 * damage point, amount and falloff type.
 */
using System;
using UnityEngine;

[Serializable]
public class Attack
{
	[SerializeField] public int animationFrame;
	[SerializeField] public AnimationClip animation;
	[SerializeField] public bool canMove = true;
	[SerializeField] public DamagePoint damagePoint;
	[SerializeField] public int damage;
	[SerializeField] public FallofType damagaFallofType;
}
