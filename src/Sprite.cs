/*
 * Holds one sprite's state as a mutable value type: position, own and inherited rotation, angle
 * and scale, color, frame, sort value, parent and child links as int fields, and a tween array
 * with a count. Copies share the children and tweens arrays.
 */
#region Using Statements
using UnityEngine;
#endregion
public struct Sprite
{
	public bool alive;
	
	public bool updateGeometry;
	public bool updateRotations;
	
	public bool invisible;
	
	public bool billboard;
	
	public Vector3 globalPos;
	public Vector3 localPos;
	public float angle;
	public float inheritedAngle;
	public float angleToParent;
	public float distToParent;
	
	public Quaternion rotation;
	public Quaternion inheritedRotation;
	
	public Vector3 relUp;
	public Vector3 relRight;
	
	public float width;
	public float height;
	
	public float scale;
	public float inheritedScale;
	
	public Color color;
	
	public T2DSpriteFrame frame;
	
	public int vertDataId;
	
	public float sortValue;
	
	public int firstParent;
	public int parent;
	public int[] children;
	public int childAmount;
	
	public Quaternion childRotation;
	public Quaternion inheritedChildRotation;
	public float childScale;
	public float inheritedChildScale;
	
	public bool p_inheritParentRotation;
	public bool p_inheritParentScale;
	public bool p_inheritParentColor;
	public bool p_inheritParentAlpha;

	public float childAngle;
	public float inheritedChildAngle;
	
	public SpriteTween[] tweens;
	public int tweenAmount;
	
	public int getScaledWidth()
	{
		// Multiplies by the global Lantalin.screenScaleFactor and rounds; exact halves go to the
		// even integer, so width 45 at factor 1.5 gives 67.5, then 68.
		return Mathf.RoundToInt(width * Lantalin.screenScaleFactor);
	}
	
	public int getScaledHeight()
	{
		return Mathf.RoundToInt(height * Lantalin.screenScaleFactor);
	}
}
