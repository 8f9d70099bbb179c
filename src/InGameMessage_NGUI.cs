using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class InGameMessage_NGUI : MonoBehaviour
{
	public static void ShowMessage( string _message, object _target = null, bool _flag = false, Action _callback = null ) { }
}
