/*
 * Returns animation curves by enum value. They come from a ValvorioCurves object loaded from
 * resources on first use, whose curveData array is indexed by the enum's integer value.
 */
using UnityEngine;

public class ValvorioCurves : MonoBehaviour 
{
	public enum ValvorioCurve
	{
		slamIn,
		letterBounce,
		punchCurve,
		controllerAttenttion
	}
	private const string pathToCurveData = "ValvorioCurveResources";

	private static ValvorioCurves instance;
	[SerializeField]
	private ValvorioCurveObject[] curveData;

	public static AnimationCurve getCurve( ValvorioCurves.ValvorioCurve _curve )
	{
		loadInstance();
		int id = (int)_curve;
		// The array order must match the enum order: slamIn is element 0 and controllerAttenttion
		// is element 3.
		return instance.curveData[ id ].curve;
	}

	public static void loadInstance()
	{
		if( instance == null )
		{
			instance = ResourcesHelper.Load<ValvorioCurves>( pathToCurveData );
		}
	}

	void OnDestroy()
	{
		// Clearing the field makes the next getCurve load the object again.
		instance = null;
	}
}
