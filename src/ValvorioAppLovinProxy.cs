using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ValvorioAppLovinProxy : MonoBehaviour
{
	public event Action rewardLoadedEvent;
}
