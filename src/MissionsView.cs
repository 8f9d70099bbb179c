using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MissionsView : MonoBehaviour
{
	public static bool isShown;
	public void show() { }
	public void hide() { }
	public void setMissionState( int _index, bool _completed ) { }
	public void updateMissionStates() { }
}
