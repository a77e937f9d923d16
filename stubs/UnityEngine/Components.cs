// Stand-in for Unity's built-in components and assets (Renderer, Material, Texture, Shader,
// Camera, BoxCollider, AudioClip, AudioSource, Animator, NavMeshAgent): nothing is drawn or
// heard; each keeps the state that the scripts set and read.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Texture : Object { }

	public class Shader : Object { }

	public class Material : Object
	{
		public Texture mainTexture;
		public Color color = Color.white;
		public Shader shader;
		public Material(string name) { this.name = name; }
		public Material(Material source)
		{
			name = source.name;
			mainTexture = source.mainTexture;
			color = source.color;
			shader = source.shader;
		}
	}

	public class Renderer : Component
	{
		public Material[] sharedMaterials = new Material[0];
		bool instanced;

		// The first access makes instances named "name (Instance)", as Unity does.
		public Material[] materials
		{
			get
			{
				if (!instanced)
				{
					sharedMaterials = sharedMaterials.Select(m => new Material(m) { name = m.name + " (Instance)" }).ToArray();
					instanced = true;
				}
				return sharedMaterials.ToArray();
			}
		}

		public Material material
		{
			get { return materials[0]; }
			set
			{
				Material[] mats = sharedMaterials.Length == 0 ? new Material[1] : sharedMaterials.ToArray();
				mats[0] = value;
				sharedMaterials = mats;
				instanced = false;
			}
		}

		internal override void OnCopied() { sharedMaterials = sharedMaterials.ToArray(); }
	}

	public class BoxCollider : Component
	{
		public bool enabled = true;
	}

	/// <summary>A plain pinhole camera at its transform, looking down its forward axis; `main` is
	/// the one on the object named "Main Camera".</summary>
	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;

		public static Camera main
		{
			get { return (Camera)Host.Live().Where(g => g.name == "Main Camera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null); }
		}

		float Focal { get { return Screen.height / 2f / (float)Math.Tan(fieldOfView * Math.PI / 360.0); } }

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float z = p.z == 0 ? 0.0001f : p.z;
			return new Vector3(Screen.width / 2f + p.x / z * Focal, Screen.height / 2f + p.y / z * Focal, p.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			Vector3 p = new Vector3((position.x - Screen.width / 2f) * position.z / Focal, (position.y - Screen.height / 2f) * position.z / Focal, position.z);
			return transform.position + transform.rotation * p;
		}
	}

	public class AudioClip : Object
	{
		float[] data = new float[0];
		public int channels = 1;
		public int frequency = 44100;
		public int samples { get { return data.Length / channels; } }

		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool _3D, bool stream)
		{
			return new AudioClip { name = name, channels = channels, frequency = frequency, data = new float[lengthSamples * channels] };
		}

		public bool GetData(float[] buffer, int offsetSamples)
		{
			Array.Copy(data, offsetSamples * channels, buffer, 0, Math.Min(buffer.Length, data.Length - offsetSamples * channels));
			return true;
		}

		public bool SetData(float[] buffer, int offsetSamples)
		{
			Array.Copy(buffer, 0, data, offsetSamples * channels, Math.Min(buffer.Length, data.Length - offsetSamples * channels));
			return true;
		}
	}

	/// <summary>Plays nothing: it keeps its clip and logs what it is told to play.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;

		public void PlayDelayed(float delay) { Debug.Log("AudioSource play " + clip.name + (loop ? " (loop)" : "") + " in " + delay + " s"); }
		public void PlayOneShot(AudioClip oneShot) { Debug.Log("AudioSource play once " + oneShot.name); }
	}

	public struct AnimatorStateInfo
	{
		internal string state;
		public float normalizedTime;
		public bool IsName(string name) { return state == name; }
	}

	/// <summary>No state machine: the host enters a state with Play, and its time grows while the
	/// animator is enabled; a state lasts `length` seconds.</summary>
	public class Animator : Behaviour
	{
		Dictionary<string, bool> parameters = new Dictionary<string, bool>();
		string state = "";
		internal float stateTime;
		public float length = 1f;

		public void SetBool(string name, bool value) { parameters[name] = value; }
		public bool GetBool(string name) { bool v; return parameters.TryGetValue(name, out v) && v; }
		public void SetTrigger(string name) { parameters[name] = true; }
		public bool IsInTransition(int layer) { return false; }
		public void Play(string stateName) { state = stateName; stateTime = 0f; }

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer)
		{
			return new AnimatorStateInfo { state = state, normalizedTime = stateTime / length };
		}

		internal override void OnCopied() { parameters = new Dictionary<string, bool>(parameters); }
	}

	/// <summary>Walks its transform straight to the destination at `speed` units a second.</summary>
	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f;
		Vector3? target;

		public Vector3 destination
		{
			get { return target ?? transform.position; }
			set { target = value; }
		}

		/// <summary>As in Unity, a new path is worked out at the agent's next update; till then remainingDistance reads 0.</summary>
		public bool pathPending { get; private set; }

		public bool SetDestination(Vector3 value) { target = value; pathPending = true; return true; }
		public float remainingDistance { get { return pathPending ? 0f : Vector3.Distance(transform.position, destination); } }

		internal void Step()
		{
			pathPending = false;
			transform.position = Vector3.MoveTowards(transform.position, destination, speed * Time.deltaTime);
		}
	}
}
