// A plain stand-in for the Unity engine (not Unity's code): sound, animation clips and renderers.
// A sound is recorded as heard only when it would be audible.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		public AudioClip (string name) => this.name = name;
	}

	public static class AudioListener
	{
		public static float volume { get; set; } = 1;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool mute;
		bool isPlaying;

		bool audible => enabled && !mute && gameObject.activeInHierarchy && AudioListener.volume > 0;
		static void Heard (AudioClip clip)
		{
			if (clip)
				Engine.Record ("sound: " + clip.name);
		}

		public void Play ()
		{
			isPlaying = true;
			if (audible)
				Heard (clip);
		}
		public void Stop ()
		{
			if (isPlaying && clip)
				Engine.Record ("sound stopped: " + clip.name);
			isPlaying = false;
		}
		/// <summary>
		/// The volumeScale argument is ignored here, while Unity scales the clip's loudness by it.
		/// </summary>
		public void PlayOneShot (AudioClip clip, float volumeScale)
		{
			if (audible)
				Heard (clip);
		}
		public static void PlayClipAtPoint (AudioClip clip, Vector3 position)
		{
			if (AudioListener.volume > 0)
				Heard (clip);
		}
	}

	public enum WrapMode { Once = 1, Loop = 2 }

	public class AnimationClip : Object
	{
		public readonly float length;
		public AnimationClip (string name, float length)
		{
			this.name = name;
			this.length = length;
		}
	}

	public class AnimationState
	{
		public string name;
		public float length, time, speed = 1;
		public int layer;
		public WrapMode wrapMode;
		public bool enabled;
		internal AnimationState Copy () => (AnimationState)MemberwiseClone ();
	}

	public class Animation : Behaviour
	{
		List<AnimationState> states = new ();

		public void AddClip (AnimationClip clip, string newName) => states.Add (new AnimationState { name = newName, length = clip.length });
		public AnimationState this [string name] => states.FirstOrDefault (s => s.name == name);
		public bool isPlaying => states.Any (s => s.enabled);
		public bool IsPlaying (string name) => this [name]?.enabled == true;

		// Stops the other clips of its layer; a clip that already plays goes on from where it is.
		public bool Play (string animation)
		{
			AnimationState state = this [animation];
			if (state == null) {
				Debug.LogError ("The animation state " + animation + " could not be played because it couldn't be found!");
				return false;
			}
			foreach (AnimationState other in states.Where (s => s != state && s.layer == state.layer))
				other.enabled = false;
			if (!state.enabled) {
				state.enabled = true;
				state.time = 0;
			}
			return true;
		}
		/// <summary>
		/// The fade length is ignored and the clip switches at once, unlike Unity, which blends the
		/// clips' weights over fadeLength seconds.
		/// </summary>
		public void CrossFade (string animation, float fadeLength) => Play (animation);
		public void Stop () => states.ForEach (s => s.enabled = false);
		public void Stop (string name)
		{
			if (this [name] is AnimationState state)
				state.enabled = false;
		}

		// A clip that does not loop stops when its time passes its length.
		internal void Advance (float deltaTime)
		{
			foreach (AnimationState state in states.Where (s => s.enabled)) {
				state.time += deltaTime * state.speed;
				if (state.wrapMode != WrapMode.Loop && state.time >= state.length)
					state.enabled = false;
			}
		}

		internal override Component Copy ()
		{
			var copy = (Animation)base.Copy ();
			copy.states = states.Select (s => s.Copy ()).ToList ();
			return copy;
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class TrailRenderer : Renderer
	{
		public float time;
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		public void Play () => isPlaying = true;
	}
}
