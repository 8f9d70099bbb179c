using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HighScoreListButtonAndInfo : MonoBehaviour
{
	public void show() { }
	public void hide() { }
}
