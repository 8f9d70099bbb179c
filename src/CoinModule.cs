using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CoinModule : AbstractModule
{
	public static bool checkBalance( int _price ) { return false; }
}
