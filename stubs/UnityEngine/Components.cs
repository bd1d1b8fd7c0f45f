// Stand-in for the Unity engine (rendering, physics and audio components): a plain imitation so the game's scripts run without Unity.
// Nothing is drawn or heard: each component keeps its values, bodies move, sources play for their clip's length.
using System.Collections.Generic;
using UnityEngine.Audio;

namespace UnityEngine
{
	public sealed class Sprite : Object
	{
		// The host's: a blank placeholder for a piece of art.
		public Sprite(string name) { this.name = name; }
	}

	public class Material : Object
	{
		public Color color { get; set; } = Color.white;
	}

	public class Renderer : Component
	{
		Material shared;
		public bool enabled { get; set; } = true;
		public int sortingOrder { get; set; }
		public Material material { get { return shared ?? (shared = new Material()); } set { shared = value; } }
	}

	public sealed class SpriteRenderer : Renderer
	{
		public Color color { get; set; } = Color.white;
		public Sprite sprite { get; set; }
	}

	public class Animator : Behaviour
	{
		internal readonly Dictionary<string, int> integers = new Dictionary<string, int>();
		public void SetInteger(string name, int value) { integers[name] = value; }
	}

	public sealed class ParticleSystem : Component
	{
		public bool enableEmission { get; set; } = true;
	}

	public sealed class Camera : Behaviour
	{
		public float fieldOfView { get; set; } = 60;
		public static Camera main { get { return GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>(); } }
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity { get; set; }
		public Vector3 angularVelocity { get; set; }
		public void AddForce(Vector3 force) { velocity += force * (1f / 60); }
		public void AddTorque(Vector3 torque) { angularVelocity += torque * (1f / 60); }
	}

	public sealed class Rigidbody2D : Component
	{
		internal float angularVelocity;
		public Vector2 velocity { get; set; }
		public void AddForce(Vector2 force) { velocity = (Vector3)velocity + (Vector3)force * (1f / 60); }
		public void AddRelativeForce(Vector2 relativeForce) { AddForce(transform.rotation * (Vector3)relativeForce); }
		public void AddTorque(float torque) { angularVelocity += torque / 60; }
	}

	public class Collider : Component { }
	public class Collider2D : Behaviour { }
	public sealed class BoxCollider2D : Collider2D { }
	public sealed class CircleCollider2D : Collider2D { }

	public sealed class AudioClip : Object
	{
		internal readonly float length;
		// The host's: a blank placeholder clip of the given length in seconds.
		public AudioClip(string name, float length) { this.name = name; this.length = length; }
	}

	public class AudioBehaviour : Behaviour { }

	public sealed class AudioSource : AudioBehaviour
	{
		internal readonly List<AudioClip> oneShots = new List<AudioClip>();
		internal double startAt, endAt = double.MaxValue;
		bool paused;
		public AudioClip clip { get; set; }
		public bool isPlaying { get; private set; }
		public bool loop { get; set; }
		public AudioMixerGroup outputAudioMixerGroup { get; set; }
		public float pitch { get; set; } = 1;
		public float time { get; set; }
		public float volume { get; set; } = 1;

		public void Play() { PlayScheduled(AudioSettings.dspTime); }

		public void PlayScheduled(double time)
		{
			isPlaying = clip != null;
			paused = false;
			this.time = 0;
			startAt = time;
			endAt = double.MaxValue;
		}

		public void SetScheduledEndTime(double time) { endAt = time; }
		public void Stop() { isPlaying = paused = false; }
		public void Pause() { if (isPlaying) { isPlaying = false; paused = true; } }
		public void UnPause() { if (paused) { isPlaying = true; paused = false; } }
		public void PlayOneShot(AudioClip clip, float volumeScale) { oneShots.Add(clip); }

		internal override void Tick()
		{
			if (!isPlaying || AudioSettings.dspTime < startAt) return;
			if (AudioSettings.dspTime >= endAt) { Stop(); return; }
			time += Time.deltaTime * pitch;
			if (time < clip.length) return;
			if (loop) time %= clip.length;
			else Stop();
		}
	}

	public sealed class AudioLowPassFilter : Behaviour
	{
		public float cutoffFrequency { get; set; } = 5000;
		public float lowpassResonanceQ { get; set; } = 1;
	}

	public sealed class AudioSettings
	{
		public static double dspTime { get; internal set; }
		public static int outputSampleRate { get { return 48000; } }
	}
}

namespace UnityEngine.Audio
{
	public class AudioMixer : Object
	{
		readonly Dictionary<string, float> exposed = new Dictionary<string, float>();
		// The host's: a blank placeholder mixer.
		public AudioMixer(string name) { this.name = name; }
		public bool SetFloat(string name, float value) { exposed[name] = value; return true; }
		public bool GetFloat(string name, out float value) { return exposed.TryGetValue(name, out value); }
	}

	public class AudioMixerGroup : Object
	{
		// The host's: a blank placeholder mixer group.
		public AudioMixerGroup(string name) { this.name = name; }
	}
}
