/*
 * Marks a point of an effect's frame; the effect reads where it sits from its position.
 */
using UnityEngine;

public enum MarkerPosition
{
	TOP,
	BOTTOM
}

public class MarkerObject : MonoBehaviour
{
	[SerializeField] private MarkerPosition position;

	public MarkerPosition getPosition()
	{
		return position;
	}
}
