using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SharedIAPModule : AbstractModule
{
	public static event Action<ValvorioIAP> iapPurchaseCompletedEvent;
}
