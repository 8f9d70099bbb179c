using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DamagePoint : MonoBehaviour
{
	public event Action ApplyingDamage;
}
