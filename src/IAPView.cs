using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class IAPView : MonoBehaviour
{
	public static IAPView instance;
}
