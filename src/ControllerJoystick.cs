/*
 * Empty subclass of BasicEntity that adds no members.
 */
using UnityEngine;

public class ControllerJoystick : BasicEntity {
	
}
