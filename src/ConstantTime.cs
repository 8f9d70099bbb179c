/*
 * Publishes a per-frame delta time with Time.timeScale divided out, so it stays in real time
 * during slow motion. It needs one active instance in a scene for Update to refresh the statics.
 */
using UnityEngine;

public class ConstantTime : MonoBehaviour {
	private static float m_scaleModifier = 1f;

	public static float deltaTime{
		get {
			return m_deltaTime;
		}
	}
	private static float m_deltaTime;

	public static float scaleModifier{
		get {
			return m_scaleModifier;
		}
	}


	void Update(){
		// For example, a timeScale of 0.5 gives a modifier of 2, so a scaled delta of 0.008
		// becomes 0.016. A timeScale of 0 (a pause) keeps the last modifier, so the delta is 0.
		if (Time.timeScale > 0f) {
			m_scaleModifier = 1f / Time.timeScale;
		}
		m_deltaTime = Time.deltaTime * m_scaleModifier;
	}
}
