// Stand-in for the built-in components and assets the scripts use: AudioSource, AudioClip, Camera,
// BoxCollider, Animator and TextAsset.
using System;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		// Every clip here is a blank placeholder, one second long.
		public float length { get { return 1f; } }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float volume = 1f;

		public void Play() { Console.WriteLine("play " + clip.name); }

		// Play on awake: a source with a clip plays when its object becomes active.
		internal override void Activated()
		{
			if (enabled && clip != null) Play();
		}
	}

	public class Camera : Behaviour
	{
		public float aspect;
	}

	public class BoxCollider : Behaviour {}

	public class Animator : Behaviour
	{
		internal string _state;

		public void Play(string stateName) { _state = stateName; }
	}

	public class TextAsset : Object
	{
		public string text;
	}
}
