// Stand-in for Unity's built-in components: Camera, Animation, AudioSource, Rigidbody, colliders, renderers and Material (state recorded, nothing drawn or simulated).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float depth;
		public float farClipPlane = 1000f;

		// The first enabled camera on an active object tagged MainCamera.
		public static Camera main
		{
			get
			{
				foreach (GameObject go in Engine.objects)
				{
					if (go.tag != "MainCamera" || !go.activeInHierarchy)
					{
						continue;
					}
					foreach (Camera c in go.GetComponents<Camera>())
					{
						if (c.enabled)
						{
							return c;
						}
					}
				}
				return null;
			}
		}
	}

	public class AnimationState
	{
		public string name;
		public float length;
		public float speed = 1f;
	}

	// Records the clip playing; clips and their lengths come from AddClip (the scene builders').
	public class Animation : Behaviour
	{
		// The clip playing, null when stopped.
		[NonSerialized] string playing;

		[NonSerialized] readonly List<AnimationState> clips = new List<AnimationState>();

		// Stand-in helper: registers a clip with its length. The first one is the default clip.
		public void AddClip(string name, float length)
		{
			AnimationState state = this[name];
			if (state == null)
			{
				state = new AnimationState();
				state.name = name;
				clips.Add(state);
			}
			state.length = length;
		}

		public AnimationState this[string name]
		{
			get
			{
				foreach (AnimationState state in clips)
				{
					if (state.name == name)
					{
						return state;
					}
				}
				return null;
			}
		}

		public bool Play()
		{
			return clips.Count > 0 && Play(clips[0].name);
		}

		public bool Play(string animation)
		{
			if (this[animation] == null)
			{
				return false;
			}
			Begin(animation);
			return true;
		}

		// The clip already playing goes on (the scripts cross-fade every frame).
		public void CrossFade(string animation)
		{
			Play(animation);
		}

		public void Stop()
		{
			playing = null;
		}

		void Begin(string animation)
		{
			if (playing != animation)
			{
				playing = animation;
				Engine.Emit("anim " + gameObject.name + ": " + animation);
			}
		}
	}

	public class AudioClip : Object
	{
		public AudioClip(string name)
		{
			this.name = name;
		}
	}

	public class AudioSource : Behaviour
	{
		// The music: clip, volume and Play/Stop are only recorded.
		public AudioClip clip;
		public float volume = 1f;

		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = clip != null;
		}

		public void PlayOneShot(AudioClip clip)
		{
			if (clip == null)
			{
				return;
			}
			Engine.Emit("sound " + clip.name);
		}

		public void Stop()
		{
			isPlaying = false;
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool useGravity = true;
		// The sum of the forces added (no physics runs).
		public Vector3 force;

		public void AddForce(Vector3 f)
		{
			force = force + f;
		}
	}

	// A disabled collider can't be clicked or touched.
	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider
	{
	}

	public class CharacterController : Collider
	{
	}

	public class Material : Object
	{
		public Color color = Color.white;
	}

	public class Renderer : Component
	{
		public bool enabled = true;

		[NonSerialized] Material mMaterial;

		public Material material
		{
			get
			{
				if (mMaterial == null)
				{
					mMaterial = new Material();
					mMaterial.name = name + " (Instance)";
				}
				return mMaterial;
			}
		}
	}

	public class ParticleRenderer : Renderer
	{
	}
}
