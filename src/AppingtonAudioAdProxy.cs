/*
 * Declares a MonoBehaviour whose only member is a private static reference to its own type.
 */
using UnityEngine;

public class AppingtonAudioAdProxy : MonoBehaviour {
	private static AppingtonAudioAdProxy instance;
}
