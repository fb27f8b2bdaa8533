// Stand-in for the Unity engine's sound device (not Unity's code): an audible clip prints its name.
using System;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			return new AudioClip { name = name };
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool mute;
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
			PlayOneShot(clip);
		}

		public void Stop()
		{
			isPlaying = false;
		}

		public void PlayOneShot(AudioClip clip)
		{
			if (!mute) AudioListener.Sound(clip);
		}
	}

	public class AudioListener : Behaviour
	{
		public static float volume = 1f;
		internal static string lastSound;

		// A run of plays of the same clip prints once; a silent play ends the run.
		internal static void Sound(AudioClip clip)
		{
			if (!clip) return;
			if (volume <= 0)
			{
				lastSound = null;
				return;
			}
			if (clip.name != lastSound) Console.WriteLine("sound: " + clip.name);
			lastSound = clip.name;
		}
	}
}
