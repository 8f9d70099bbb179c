using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlayerWeaponSelector : MonoBehaviour
{
	public Weapon addWeapon( WeaponType _type ) { return null; }
}
