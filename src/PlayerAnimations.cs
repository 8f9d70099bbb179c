using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlayerAnimations : MonoBehaviour
{
	public void setWalkAnimationName( string _name ) { }
	public void swingOnce( Weapon _weapon ) { }
	public void walk() { }
	public void idle() { }
}
