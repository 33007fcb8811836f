// Stand-in for the Unity engine's media: nothing is drawn or heard, but each part keeps what it was told.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Animator : Behaviour
	{
		public float speed = 1;
		readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
		/// <summary>
		/// Unity warns on a parameter its controller lacks; here any name is kept.
		/// </summary>
		public void SetBool(string name, bool value) { parameters[name] = value; }
		public bool GetBool(string name) => parameters.TryGetValue(name, out var v) && (bool)v;
		public void SetFloat(string name, float value) { parameters[name] = value; }
		public float GetFloat(string name) => parameters.TryGetValue(name, out var v) ? (float)v : 0;
	}

	public class Animation : Behaviour
	{
		string clip;
		/// <summary>
		/// Only the name is kept, so IsPlaying stays true until the next CrossFade; in Unity a
		/// non-looping clip stops at its end.
		/// </summary>
		public void CrossFade(string animation) { clip = animation; }
		public bool IsPlaying(string name) => clip == name;
	}

	public class AudioSource : Behaviour
	{
		public List<(AudioClip clip, float volume)> played { get; } = new List<(AudioClip clip, float volume)>();
		public void PlayOneShot(AudioClip clip, float volumeScale) { played.Add((clip, volumeScale)); }
		// Nothing is heard, so there is nothing to stop.
		public void Stop() { }
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public class AudioClip : Object { }

	public class Light : Behaviour { }

	public class Camera : Behaviour
	{
		public static Camera current { get; internal set; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material sharedMaterial;
	}

	public class SkinnedMeshRenderer : Renderer { }

	public class ParticleSystemRenderer : Renderer
	{
		public Mesh mesh;
	}

	public class MeshFilter : Component
	{
		public Mesh sharedMesh;
	}

	public class Material : Object { }

	public class Mesh : Object
	{
		Vector3[] points = new Vector3[0];
		public Vector3[] vertices { get => (Vector3[])points.Clone(); set => points = (Vector3[])value.Clone(); }

		public Bounds bounds {
			get {
				var b = new Bounds();
				if (points.Length > 0) b.SetMinMax(points.Aggregate(Vector3.Min), points.Aggregate(Vector3.Max));
				return b;
			}
		}
	}

	public class Texture : Object { }

	public enum TextureFormat { ARGB32 }

	public class Texture2D : Texture
	{
		public int width, height;
		public TextureFormat format;

		public Texture2D(int width, int height, TextureFormat format, bool mipmap)
		{
			this.width = width;
			this.height = height;
			this.format = format;
		}
	}

	public class Font : Object { }
}
