// Stands in for the Unity engine (stubs/UnityEngine): animation, audio, particles and colliders. They keep
// their values and play nothing. The clips are missing assets: every clip asked for is a placeholder of
// length 0, so Animation.Play marks a clip playing for its length, i.e. not at all; unless the prefab's view
// gives the clip's length ("Animation=FILE", see OnPrefabData): a screen that stays up while its clip plays.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
	public class TrackedReference
	{
	}

	public class Motion : Object
	{
	}

	public sealed class AnimationClip : Motion
	{
		internal AnimationClip() { }

		internal float _length;

		public float length { get { return _length; } }
	}

	public sealed class AnimationState : TrackedReference
	{
		internal float end = -1f;

		public AnimationClip clip { get; internal set; }
		public float time { get; set; }

		public float normalizedTime
		{
			get { return clip.length > 0f ? time / clip.length : 0f; }
			set { time = value * clip.length; }
		}
	}

	public sealed class Animation : Behaviour
	{
		[NonSerialized] readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		[NonSerialized] AnimationClip _clip;
		Dictionary<string, float> lengths = new Dictionary<string, float>(); // the prefab's clips that have a length

		// The prefab's clips from its view ("Animation=FILE"): one a line, the clip's name and its length in seconds.
		void OnPrefabData(string text)
		{
			foreach (var line in text.Split('\n'))
			{
				var words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
				if (words.Length == 2) lengths[words[0]] = float.Parse(words[1], CultureInfo.InvariantCulture);
			}
		}

		public bool playAutomatically { get; set; } = true;
		public AnimationClip clip { get { return _clip ?? (_clip = new AnimationClip { name = name }); } }

		public AnimationState this[string name]
		{
			get
			{
				AnimationState state;
				if (!states.TryGetValue(name, out state))
				{
					float length;
					lengths.TryGetValue(name, out length);
					// A name with no state gets a new one here, where Unity's indexer gives null.
					states[name] = state = new AnimationState { clip = new AnimationClip { name = name, _length = length } };
				}
				return state;
			}
		}

		public bool isPlaying
		{
			get
			{
				foreach (var s in states.Values)
					if (s.end > Time.time) return true;
				return false;
			}
		}

		public bool IsPlaying(string name) { return this[name].end > Time.time; }

		public bool Play() { return Play(clip.name); }

		public bool Play(string animation)
		{
			Stop();
			Blend(animation);
			// Always true, even for a name the prefab does not list; Unity gives false when no
			// clip has that name.
			return true;
		}

		public void Blend(string animation)
		{
			var state = this[animation];
			state.time = 0f;
			state.end = Time.time + state.clip.length;
		}

		public void Stop()
		{
			foreach (var s in states.Values) s.end = -1f;
		}

		public void Stop(string name) { this[name].end = -1f; }

		/// <summary>
		/// Does nothing; Unity applies the current state of the animation.
		/// </summary>
		public void Sample() { }
	}

	public sealed class AudioClip : Object
	{
	}

	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }
		public bool loop { get; set; }
		// Nothing is heard: Play and Stop do nothing and isPlaying stays false.
		public bool isPlaying { get { return false; } }
		public void Play() { }
		public void Stop() { }
	}

	public sealed class ParticleSystem : Component
	{
		float _duration = 5f;
		bool _playOnAwake = true;
		MinMaxGradient _startColor = Color.white;

		public MainModule main { get { return new MainModule(this); } }

		// No particle is ever emitted.
		public bool IsAlive(bool withChildren) { return false; }

		public void Stop(bool withChildren, ParticleSystemStopBehavior stopBehavior) { }

		public struct MainModule
		{
			readonly ParticleSystem system;

			internal MainModule(ParticleSystem system) { this.system = system; }

			public float duration { get { return system._duration; } set { system._duration = value; } }
			public bool playOnAwake { get { return system._playOnAwake; } set { system._playOnAwake = value; } }
			/// <summary>
			/// The value is dropped and there is no getter; Unity keeps it and reads it back.
			/// </summary>
			public MinMaxCurve startLifetime { set { } }
			public MinMaxGradient startColor { get { return system._startColor; } set { system._startColor = value; } }
		}

		public struct MinMaxCurve
		{
			public static implicit operator MinMaxCurve(float constant) { return new MinMaxCurve(); }
		}

		public struct MinMaxGradient
		{
			public Color color;

			public static implicit operator MinMaxGradient(Color color) { return new MinMaxGradient { color = color }; }
		}
	}

	public sealed class ParticleSystemRenderer : Renderer
	{
	}

	public enum ParticleSystemStopBehavior
	{
		StopEmitting = 1,
	}

	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
		public bool isTrigger { get; set; }
	}

	public sealed class BoxCollider : Collider
	{
		public Vector3 size { get; set; } = Vector3.one;
	}
}
