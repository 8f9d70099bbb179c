/*
 * Holds one serialized animation curve for ValvorioCurves to look up.
 */
using UnityEngine;

public class ValvorioCurveObject : MonoBehaviour 
{
	[SerializeField]
	public AnimationCurve curve;
}
