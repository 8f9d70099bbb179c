// Stand-in for the TimedTrailRenderer script, which draws a fading trail behind its object while emit is on; nothing is
// drawn here, so only the switch is kept.
using UnityEngine;

public class TimedTrailRenderer : MonoBehaviour
{
	public bool emit = true;
}
