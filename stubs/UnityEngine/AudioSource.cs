// Stand-in for Unity's AudioSource: nothing is heard; its state is kept, and a one-shot is printed.
using System;

namespace UnityEngine
{
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public float pitch = 1f;
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
		}

		public void Stop()
		{
			isPlaying = false;
		}

		public void PlayOneShot(AudioClip clip)
		{
			Console.WriteLine("AudioSource.PlayOneShot: " + (clip == null ? "no clip" : clip.name));
		}

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
		{
			Console.WriteLine("AudioSource.PlayClipAtPoint: " + (clip == null ? "no clip" : clip.name) + " at " + position);
		}
	}
}
