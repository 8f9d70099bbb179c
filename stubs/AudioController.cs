// Stand-in for ClockStone's audio toolkit (AudioController): there is no sound device, so it keeps what it was asked.
// Every Play is recorded in `played` with the time it came; a Play while the global volume is 0 is recorded too, but
// marked silent (it would not be heard). The global volume is clamped to 0..1.
using System.Collections.Generic;
using UnityEngine;

public static class AudioController
{
	public class PlayedAudio
	{
		public string audioID;
		public float time;
		public bool silent;
	}

	public static readonly List<PlayedAudio> played = new List<PlayedAudio>();
	public static float globalVolume { get; private set; } = 1;

	public static void Play(string audioID)
	{
		played.Add(new PlayedAudio { audioID = audioID, time = Time.time, silent = globalVolume <= 0 });
	}

	public static void SetGlobalVolume(float volume) { globalVolume = Mathf.Clamp01(volume); }
}
