/*
 * Log display hooks with empty bodies; calls compile away unless DEBUG_VALVORIO_UILOG is defined.
 */
using UnityEngine;
using System.Diagnostics;

public class ValvorioLogDisplay : MonoBehaviour {
	
	[Conditional("DEBUG_VALVORIO_UILOG")]
	public static void createUI() {
	}
	
	[Conditional("DEBUG_VALVORIO_UILOG")]
	public static void removeUI() {
	}

	[Conditional("DEBUG_VALVORIO_UILOG")]
	public static void toggleUI() {
	}


}
