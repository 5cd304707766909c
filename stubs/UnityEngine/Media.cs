// Stand-in for the Unity engine: sound, particles, textures, GUI, gizmos and meshes. Nothing is
// drawn or played: each change that a player would see or hear prints one line.
using System.Collections.Generic;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length { get; set; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }
		public float pitch { get; set; } = 1;

		public override bool enabled
		{
			get => on;
			set => Host.Set(ref on, value, $"audio {gameObject.name} {(value ? "on" : "off")}");
		}

		public void PlayOneShot(AudioClip clip) => PlayOneShot(clip, 1);

		/// <summary>A disabled source, or one on an inactive object, plays nothing.</summary>
		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
			if (on && gameObject.activeInHierarchy) Host.Print($"sound {gameObject.name}: {clip.name}");
		}
	}

	public class ParticleSystem : Component
	{
		bool emission = true;

		public bool enableEmission
		{
			get => emission;
			set => Host.Set(ref emission, value, $"emission {gameObject.name} {(value ? "on" : "off")}");
		}
	}

	public class Texture : Object { }

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { }
	}

	/// <summary>A flat picture on the screen: its transform's position is a fraction of the screen.</summary>
	public class GUITexture : Behaviour
	{
		Texture picture;

		public Texture texture
		{
			get => picture;
			set => Host.Set(ref picture, value, $"texture {gameObject.name}: {value?.name}");
		}

		public Rect pixelInset { get; set; }

		/// <summary>Position as a fraction of the screen plus pixelInset, plus localScale times the screen size.</summary>
		public Rect GetScreenRect()
		{
			Vector3 p = transform.position, s = transform.localScale;
			var i = pixelInset;
			return new Rect(p.x * Screen.width + i.x, p.y * Screen.height + i.y, s.x * Screen.width + i.width, s.y * Screen.height + i.height);
		}

		public bool HitTest(Vector3 screenPosition) => GetScreenRect().Contains(screenPosition);
	}

	public class GUISkin : Object { }

	public static class GUI
	{
		internal static readonly Dictionary<Rect, string> labels = new Dictionary<Rect, string>();

		public static GUISkin skin { get; set; }

		public static void Label(Rect position, string text)
		{
			labels.TryGetValue(position, out var shown);
			if (shown != text) Host.Print("label " + text);
			labels[position] = text;
		}
	}

	public static class Gizmos
	{
		public static Color color { get; set; }

		public static void DrawLine(Vector3 from, Vector3 to) => Host.Print($"gizmo {color} {from} {to}");
	}

	public class Mesh : Object
	{
		public Vector3[] vertices { get; set; }
		public int[] triangles { get; set; }
		public Vector2[] uv { get; set; }
		public Vector2[] uv2 { get; set; }
	}
}
