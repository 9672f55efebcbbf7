// Stand-in for the Unity engine (UnityEngine): renderers, materials, meshes, text, colliders,
// cameras, sound, particles and the animator, holding the state the scripts set and read. Nothing
// is drawn or heard.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object { }

	public class Texture2D : Texture
	{
		/// <summary>
		/// The width and height are not kept in this stub, unlike Unity, where the new texture has
		/// that size.
		/// </summary>
		public Texture2D(int width, int height) { }
	}

	public class Shader : Object
	{
		/// <summary>
		/// Always gives a shader with the asked name in this stub, unlike Unity, which gives null
		/// when no shader of that name exists.
		/// </summary>
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public class Material : Object
	{
		Dictionary<string, float> floats = new Dictionary<string, float>();
		Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
		public Shader shader;
		public Color color = Color.white;

		public Material(Shader shader) { this.shader = shader; }

		public Material(Material source)
		{
			name = source.name + " (Instance)";
			shader = source.shader;
			color = source.color;
			floats = new Dictionary<string, float>(source.floats);
			textures = new Dictionary<string, Texture>(source.textures);
		}

		public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
		public void SetFloat(string property, float value) { floats[property] = value; }
		public void SetTexture(string property, Texture value) { textures[property] = value; }

		public float GetFloat(string property)
		{
			float value;
			return floats.TryGetValue(property, out value) ? value : 0;
		}

		public Texture GetTexture(string property)
		{
			Texture value;
			return textures.TryGetValue(property, out value) ? value : null;
		}
	}

	public class Mesh : Object
	{
		Vector2[] uvs = new Vector2[0];
		// Copies in and out, as Unity's mesh arrays.
		public Vector2[] uv2 { get { return (Vector2[])uvs.Clone(); } set { uvs = (Vector2[])value.Clone(); } }
	}

	public class MeshFilter : Component
	{
		public Mesh sharedMesh;
	}

	public class Renderer : Component
	{
		Material[] materials = new Material[0];
		bool ownMaterial;
		public bool enabled = true;
		public int lightmapIndex = -1;
		public Vector4 lightmapScaleOffset = new Vector4(1, 1, 0, 0);

		public Material[] sharedMaterials
		{
			get { return (Material[])materials.Clone(); }
			set
			{
				materials = (Material[])value.Clone();
				ownMaterial = false;
			}
		}

		public Material sharedMaterial
		{
			get { return materials.Length > 0 ? materials[0] : null; }
			set { sharedMaterials = new Material[] { value }; }
		}

		// The renderer's own copy, made on the first read.
		public Material material
		{
			get
			{
				if (!ownMaterial && sharedMaterial != null)
				{
					sharedMaterial = new Material(sharedMaterial);
					ownMaterial = true;
				}
				return sharedMaterial;
			}
			set { sharedMaterial = value; }
		}

		// A text's box is a tenth of a unit a character and a line; other things fill their scale.
		public Bounds bounds
		{
			get
			{
				Vector3 scale = transform.lossyScale;
				TextMesh text = GetComponent<TextMesh>();
				if (text == null) return new Bounds(transform.position, scale);
				string[] lines = text.text.Split('\n');
				int longest = 0;
				foreach (string line in lines) longest = Math.Max(longest, line.Length);
				return new Bounds(transform.position, new Vector3(longest * 0.1f * scale.x, lines.Length * 0.1f * scale.y, 0));
			}
		}
	}

	public class MeshRenderer : Renderer { }

	public class SkinnedMeshRenderer : Renderer
	{
		Dictionary<int, float> weights = new Dictionary<int, float>();
		public Mesh sharedMesh;
		public void SetBlendShapeWeight(int index, float value) { weights[index] = value; }

		public float GetBlendShapeWeight(int index)
		{
			float value;
			return weights.TryGetValue(index, out value) ? value : 0;
		}
	}

	public class TextMesh : Component
	{
		public string text = "";
		public Color color = Color.white;
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	// Sees a 1280 x 720 screen.
	public class Camera : Behaviour
	{
		const float width = 1280, height = 720;
		public bool orthographic;
		public float orthographicSize = 5;
		public float fieldOfView = 60;

		// The enabled camera tagged MainCamera.
		public static Camera main
		{
			get
			{
				foreach (GameObject go in Player.objects)
				{
					Camera c = go.tag == "MainCamera" && go.activeInHierarchy ? go.GetComponent<Camera>() : null;
					if (c && c.enabled) return c;
				}
				return null;
			}
		}

		float HalfHeight(float depth)
		{
			return orthographic ? orthographicSize : depth * (float)Math.Tan(fieldOfView * Math.PI / 360);
		}

		public Vector3 ViewportToWorldPoint(Vector3 v)
		{
			float h = HalfHeight(v.z);
			return transform.position + transform.rotation * new Vector3((2 * v.x - 1) * h * width / height, (2 * v.y - 1) * h, v.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 p) { return ViewportToWorldPoint(new Vector3(p.x / width, p.y / height, p.z)); }

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			float h = HalfHeight(local.z);
			return new Vector3((local.x / (h * width / height) + 1) / 2 * width, (local.y / h + 1) / 2 * height, local.z);
		}
	}

	public class AudioClip : Object
	{
		public float length { get; private set; }

		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			return new AudioClip { name = name, length = (float)lengthSamples / frequency };
		}
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	// Playing from Play until the clip's length has passed, or Stop; a loop plays on.
	public class AudioSource : Behaviour
	{
		bool playing;
		double started;
		public AudioClip clip;
		public bool loop, mute;
		public float volume = 1;

		public void Play()
		{
			playing = true;
			started = Player.now;
		}

		public void Stop() { playing = false; }
		public bool isPlaying { get { return playing && clip != null && (loop || Player.now - started < clip.length); } }
		public float time { get { return isPlaying ? (float)((Player.now - started) % clip.length) : 0; } }
	}

	public class ParticleSystem : Component
	{
		double started;
		public bool isPlaying { get; private set; }
		public float time { get { return isPlaying ? (float)(Player.now - started) : 0; } }

		/// <summary>
		/// Starts only this system in this stub, unlike Unity's Play, which by default also plays
		/// the particle systems of its children.
		/// </summary>
		public void Play()
		{
			isPlaying = true;
			started = Player.now;
		}

		public void Stop() { isPlaying = false; }
	}

	public class Animator : Behaviour
	{
		// The state of the last CrossFade, for the host to read back; nothing is animated.
		public string currentState { get; private set; }
		public void CrossFade(string stateName, float transitionDuration) { currentState = stateName; }
	}

	/// <summary>
	/// Holds no keys and has no Evaluate in this stub, unlike Unity's curve, which is sampled by
	/// time.
	/// </summary>
	[Serializable]
	public class AnimationCurve { }

	public class HideInInspector : Attribute { }
	public class SerializeField : Attribute { }

	public class RangeAttribute : Attribute
	{
		public RangeAttribute(float min, float max) { }
	}

	public class ContextMenu : Attribute
	{
		public ContextMenu(string itemName) { }
	}
}
