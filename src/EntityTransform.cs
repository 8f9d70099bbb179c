/*
 * A value type holding a 2D entity's position, rotation angle and scale.
 */
using UnityEngine;

public struct EntityTransform
{
	public float x, y, z;

	/// <summary>
	/// In degrees.
	/// </summary>
	public float angle;

	public float scale;

	public EntityTransform(float _x, float _y, float _a, float _s)
	{
		x = _x;
		y = _y;
		// The constructor takes no depth, so z starts at zero.
		z = 0f;

		angle = _a;

		scale = _s;
	}
}
