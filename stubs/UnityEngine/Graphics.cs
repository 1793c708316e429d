// Stands in for the Unity engine (stubs/UnityEngine): cameras, renderers, materials, shaders, textures,
// GUI and screen capture. Nothing is drawn: they keep their values. A Camera maps screen, viewport and world
// points as an orthographic camera of orthographicSize over Screen.width x Screen.height.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class Camera : Behaviour
	{
		public int cullingMask { get; set; } = -1;
		public bool orthographic { get; set; }
		public float orthographicSize { get; set; } = 5f;

		static IEnumerable<Camera> Enabled()
		{
			foreach (var c in Object.FindObjectsOfType<Camera>())
				if (c.enabled) yield return c;
		}

		static Camera _main;

		// The first enabled camera tagged MainCamera (kept until it no longer is one, as Unity caches it).
		public static Camera main
		{
			get
			{
				if (_main != null && _main.enabled && _main.gameObject.activeInHierarchy && _main.gameObject.tag == "MainCamera") return _main;
				_main = null;
				foreach (var c in Enabled())
					if (c.gameObject.tag == "MainCamera") return _main = c;
				return null;
			}
		}

		public static Camera[] allCameras { get { return new List<Camera>(Enabled()).ToArray(); } }

		/// <summary>
		/// The orthographic flag is ignored and every camera maps as an orthographic one, while a
		/// perspective camera in Unity maps through its field of view.
		/// </summary>
		float halfWidth { get { return orthographicSize * Screen.width / Screen.height; } }

		public Vector3 ViewportToWorldPoint(Vector3 v)
		{
			return transform.TransformPoint(new Vector3((v.x * 2f - 1f) * halfWidth, (v.y * 2f - 1f) * orthographicSize, v.z));
		}

		public Vector3 ScreenToWorldPoint(Vector3 v)
		{
			return ViewportToWorldPoint(new Vector3(v.x / Screen.width, v.y / Screen.height, v.z));
		}

		public Vector3 WorldToScreenPoint(Vector3 w)
		{
			var v = transform.InverseTransformPoint(w);
			return new Vector3((v.x / halfWidth + 1f) / 2f * Screen.width, (v.y / orthographicSize + 1f) / 2f * Screen.height, v.z);
		}

		public Ray ScreenPointToRay(Vector3 v)
		{
			var from = ScreenToWorldPoint(new Vector3(v.x, v.y, 0f));
			return new Ray(from, ScreenToWorldPoint(new Vector3(v.x, v.y, 1f)) - from);
		}
	}

	public class Renderer : Component
	{
		Material _material;

		public Material material
		{
			get { return _material ?? (_material = new Material(Shader.Find("Standard"))); }
		}
	}

	public sealed class Shader : Object
	{
		// Every shader is missing from the repository: a blank one of that name.
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public sealed class Material : Object
	{
		readonly Dictionary<string, float> floats;

		public Material(Shader shader)
		{
			this.shader = shader;
			floats = new Dictionary<string, float>();
		}

		public Material(Material source)
		{
			name = source.name;
			shader = source.shader;
			mainTextureScale = source.mainTextureScale;
			floats = new Dictionary<string, float>(source.floats);
		}

		public Shader shader { get; set; }
		public Vector2 mainTextureScale { get; set; }

		// The shaders are blank stand-ins that take any property.
		public bool HasProperty(string propertyName) { return true; }

		public void SetFloat(string name, float value) { floats[name] = value; }

		public float GetFloat(string name)
		{
			float value;
			return floats.TryGetValue(name, out value) ? value : 0f;
		}
	}

	public class Texture : Object
	{
		public FilterMode filterMode { get; set; }
		public TextureWrapMode wrapMode { get; set; }
	}

	public sealed class Texture2D : Texture
	{
		internal Texture2D() { }
		public Texture2D(int width, int height) { }

		// The image is not decoded: the texture stays blank.
		public bool LoadImage(byte[] data) { return data != null && data.Length > 0; }

		public static Texture2D whiteTexture { get; } = new Texture2D { name = "white" };
		public static Texture2D blackTexture { get; } = new Texture2D { name = "black" };

		// A blank texture holds no pixels: an empty PNG payload.
		public byte[] EncodeToPNG() { return new byte[0]; }
	}

	public enum FilterMode
	{
		Bilinear = 1,
		Trilinear = 2,
	}

	public enum TextureWrapMode
	{
		Repeat = 0,
		Clamp = 1,
	}

	public static class ScreenCapture
	{
		/// <summary>
		/// This writes no file, where Unity saves a PNG screenshot under the given name.
		/// </summary>
		public static void CaptureScreenshot(string filename) { }
		// Nothing is drawn: the capture is a blank screen-sized texture.
		public static Texture2D CaptureScreenshotAsTexture() { return new Texture2D(Screen.width, Screen.height); }
	}

	public static class GUI
	{
		public static void Label(Rect position, string text, GUIStyle style) { }
	}

	public sealed class GUIStyle
	{
		public GUIStyleState normal { get; } = new GUIStyleState();
		public TextAnchor alignment { get; set; }
		public int fontSize { get; set; }
	}

	public sealed class GUIStyleState
	{
		public Color textColor { get; set; }
	}

	public enum TextAnchor
	{
		UpperLeft = 0,
	}
}
