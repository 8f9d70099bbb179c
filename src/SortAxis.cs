/*
 * Names the three axes, x, y and z, that sorting can run along.
 */
using UnityEngine;

public enum SortAxis
{
	x,
	y,
	z
}
