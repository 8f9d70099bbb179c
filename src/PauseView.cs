using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PauseView : MonoBehaviour
{
	public void setStateOutGame() { }
	public void setStatePaused() { }
	public void setStateInGame() { }
}
