// Part of the engine stand-in: camera, renderers, meshes, materials, text, audio and legacy particles (no output).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		float size = 5;
		int mask = -1;
		Rect viewport = new Rect(0, 0, 1, 1);

		public static Camera main
		{
			get
			{
				foreach (GameObject g in GameObject.FindGameObjectsWithTag("MainCamera"))
				{
					Camera c = g.GetComponent<Camera>();
					if (c != null && c.enabled) return c;
				}
				return null;
			}
		}

		public bool orthographic { get; set; }
		public float orthographicSize { get { return size; } set { size = value; } }
		public CameraClearFlags clearFlags { get; set; }
		public int cullingMask { get { return mask; } set { mask = value; } }
		public Rect rect { get { return viewport; } set { viewport = value; } }

		// Pixels from the bottom left of the screen to a ray from the near plane (0.3); field of view 60.
		public Ray ScreenPointToRay(Vector3 position)
		{
			float w = viewport.width * StandIn.width, h = viewport.height * StandIn.height;
			float nx = (position.x - viewport.x * StandIn.width) / w * 2 - 1;
			float ny = (position.y - viewport.y * StandIn.height) / h * 2 - 1;
			float half = orthographic ? size : 0.3f * (float)Math.Tan(30 * Mathf.Deg2Rad);
			Transform t = transform;
			Vector3 o = t.position + t.rotation * new Vector3(nx * half * w / h, ny * half, 0.3f);
			return new Ray(o, orthographic ? t.forward : o - t.position);
		}
	}

	public class Renderer : Component
	{
		Material shared;
		[NonSerialized] bool own;

		public Material sharedMaterial { get { return shared; } set { shared = value; own = false; } }

		// The first read makes this renderer's own copy and uses it from then on.
		public Material material
		{
			get
			{
				if (!own && shared != null) shared = (Material)shared.Copy();
				own = true;
				return shared;
			}
			set
			{
				shared = value;
				own = true;
			}
		}

		public Bounds bounds
		{
			get
			{
				MeshFilter f = GetComponent<MeshFilter>();
				Bounds b = f != null && f.sharedMesh != null ? f.sharedMesh.bounds : new Bounds();
				Vector3[] corners = new Vector3[8];
				for (int i = 0; i < 8; i++)
					corners[i] = transform.TransformPoint(b.center + Vector3.Scale(b.extents,
						new Vector3((i & 1) == 0 ? -1 : 1, (i & 2) == 0 ? -1 : 1, (i & 4) == 0 ? -1 : 1)));
				return Bounds.FromPoints(corners);
			}
		}

		// Nothing is drawn: a renderer counts as visible while its object is active.
		public bool isVisible { get { return go.isActive; } }
	}

	public class MeshRenderer : Renderer
	{
	}

	public class MeshFilter : Component
	{
		Mesh m;

		/// <summary>
		/// Both give the one mesh; Unity's mesh makes this filter its own copy on first read.
		/// </summary>
		public Mesh mesh { get { return m; } set { m = value; } }
		public Mesh sharedMesh { get { return m; } set { m = value; } }
	}

	public class Mesh : Object
	{
		Vector3[] v = new Vector3[0];
		Vector2[] u = new Vector2[0];
		int[] tris = new int[0];
		internal Bounds bounds;

		// The arrays are copied both ways, as in the engine.
		public Vector3[] vertices { get { return (Vector3[])v.Clone(); } set { v = (Vector3[])value.Clone(); } }
		public Vector2[] uv { get { return (Vector2[])u.Clone(); } set { u = (Vector2[])value.Clone(); } }
		/// <summary>
		/// Set only, and leaves bounds alone; Unity's triangles can be read, and assigning them
		/// recalculates the bounds.
		/// </summary>
		public int[] triangles { set { tris = (int[])value.Clone(); } }

		/// <summary>
		/// Does nothing, as this stub keeps no normals; Unity computes them from the triangles.
		/// </summary>
		public void RecalculateNormals()
		{
		}

		public void RecalculateBounds()
		{
			bounds = Bounds.FromPoints(v);
		}
	}

	public class Material : Object
	{
		Color c = Color.white;

		public Color color { get { return c; } set { c = value; } }
		public Texture mainTexture { get; set; }

		Dictionary<string, Vector2> scales = new Dictionary<string, Vector2>(), offsets = new Dictionary<string, Vector2>();

		public void SetTextureScale(string propertyName, Vector2 scale)
		{
			scales[propertyName] = scale;
		}

		public void SetTextureOffset(string propertyName, Vector2 offset)
		{
			offsets[propertyName] = offset;
		}

		// A copy gets its own texture scales and offsets.
		internal override Object Copy()
		{
			Material m = (Material)base.Copy();
			m.scales = new Dictionary<string, Vector2>(scales);
			m.offsets = new Dictionary<string, Vector2>(offsets);
			return m;
		}

		public Vector2 GetTextureScale(string propertyName)
		{
			Vector2 v;
			return scales.TryGetValue(propertyName, out v) ? v : Vector2.one;
		}

		public Vector2 GetTextureOffset(string propertyName)
		{
			Vector2 v;
			return offsets.TryGetValue(propertyName, out v) ? v : Vector2.zero;
		}
	}

	public class Texture : Object
	{
	}

	public class TextAsset : Object
	{
		internal string content;

		public string text { get { return content; } }
	}

	public class TextMesh : Component
	{
		float charSize = 1;

		public string text { get; set; }
		public float characterSize { get { return charSize; } set { charSize = value; } }
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		[NonSerialized] bool playing;

		public AudioClip clip { get; set; }
		public bool loop { get; set; }
		public bool isPlaying { get { return playing; } }
		/// <summary>
		/// Only sets the flag: isPlaying stays true until Pause or Stop, even where Unity would end
		/// a one-shot clip by itself.
		/// </summary>
		public void Play() { playing = true; }
		public void Pause() { playing = false; }
		public void Stop() { playing = false; }
	}

	public struct Particle
	{
		public Vector3 position { get; set; }
		public Color color { get; set; }
		public float energy { get; set; }
	}

	// Legacy emitter: Emit adds live particles at once; particles reads a copy and writes back.
	public class ParticleEmitter : Component
	{
		[NonSerialized] List<Particle> live = new List<Particle>();

		public Particle[] particles { get { return live.ToArray(); } set { live = new List<Particle>(value); } }

		/// <summary>
		/// Particles start at the origin, white, with energy 1, and never age here; Unity's emitter
		/// uses its position and energy settings.
		/// </summary>
		public void Emit(int count)
		{
			for (int i = 0; i < count; i++)
			{
				Particle p = new Particle();
				p.color = Color.white;
				p.energy = 1;
				live.Add(p);
			}
		}

		public void ClearParticles()
		{
			live.Clear();
		}
	}
}
