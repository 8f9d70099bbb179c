/*
 * Layout values for the controller groups and joysticks on two device classes. All of them are
 * computed once, at static initialization, from Screen size times
 * Lantalin.screenInverseScaleFactor.
 */
using UnityEngine;

internal static class PlayingStateUILayout {
	
	/// <summary>
	/// Offsets of half the scaled height at the bottom and half the scaled width at the left and
	/// right, with third arguments 0, -90 and 90.
	/// </summary>
	public static EntityTransform[] ControllerGroupTransformsIpad = new EntityTransform[] {
		new EntityTransform(0, -Screen.height*0.5f*Lantalin.screenInverseScaleFactor, 0, 0.9f),
		new EntityTransform(-Screen.width*0.5f*Lantalin.screenInverseScaleFactor, 0, -90, 0.75f),
		new EntityTransform(Screen.width*0.5f*Lantalin.screenInverseScaleFactor, 0,  90, 0.75f)
	};

	/// <summary>
	/// Single layouts inset 210 from the scaled left and right edges at height 150; Dual layouts
	/// measure their x from Screen.height instead.
	/// </summary>
	public static Vector3 controllerMovePositionSingleIpad = new Vector3(-Screen.width*0.5f*Lantalin.screenInverseScaleFactor + 210, 150, 0);
	public static Vector3 controllerAttackPositionSingleIpad = new Vector3(Screen.width*0.5f*Lantalin.screenInverseScaleFactor - 210, 150, 0);
	public static Vector3 controllerMovePositionDualIpad = new Vector3(-Screen.height*0.5f*Lantalin.screenInverseScaleFactor + 140, 120, 0);
	public static Vector3 controllerAttackPositionDualIpad = new Vector3(Screen.height*0.5f*Lantalin.screenInverseScaleFactor - 140, 120, 0);

	public static EntityTransform[] ControllerGroupTransformsIphone = new EntityTransform[] {
		new EntityTransform(0, -Screen.height*0.5f*Lantalin.screenInverseScaleFactor, 0, 1f),
		new EntityTransform(-Screen.width*0.5f*Lantalin.screenInverseScaleFactor, 0, -90, 1f),
		new EntityTransform(Screen.width*0.5f*Lantalin.screenInverseScaleFactor, 0,  90, 1f)
	};

	/// <summary>
	/// iPhone positions are the iPad ones nudged inward and up; for a scaled half-width of 512, the
	/// single move x is -302 on iPad and -272 here, and y goes from 150 to 190.
	/// </summary>
	public static Vector3 controllerMovePositionSingleIphone = controllerMovePositionSingleIpad +  new Vector3(30,40,0); 
	public static Vector3 controllerAttackPositionSingleIphone =  controllerAttackPositionSingleIpad + new Vector3(-30,40,0); 
	public static Vector3 controllerMovePositionDualIphone = controllerMovePositionDualIpad + new Vector3(15,10,0); 
	public static Vector3 controllerAttackPositionDualIphone = controllerAttackPositionDualIpad + new Vector3(-15,10,0); 
}
