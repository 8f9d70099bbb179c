using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MainMenuView : MonoBehaviour
{
	public static MainMenuView instance;
	public void dailyWordButtonPressed() { }
	public void setPersonalBest( string _best ) { }
	public void showPersonalBest() { }
	public void slamInPersonalBest() { }
}
