// Stands in for Unity's built-in components and services that the scripts touch: Renderer, Material,
// Texture, TextMesh, AudioSource, Camera, PlayerPrefs and the Android Java bridge. Nothing is drawn or
// heard; the values are kept so that the host can show them. Android calls are printed: the device is
// not rebuilt.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public class Texture : Object { }

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { name = "blank " + width + "x" + height; }
	}

	public class Material : Object
	{
		public Texture mainTexture;
	}

	public class Renderer : Behaviour
	{
		Material[] shared = { new Material() };
		[NonSerialized] bool own;
		// As in Unity, reading the materials gives this renderer its own copies.
		public Material[] materials
		{
			get
			{
				if (!own) { shared = shared.Select(m => new Material { mainTexture = m.mainTexture }).ToArray(); own = true; }
				return shared;
			}
			set { shared = value; own = false; }
		}
		public Material material => materials[0];
	}

	public class TextMesh : Component
	{
		public string text = "";
		public Color color = Color.white;
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool mute;
		public bool isPlaying { get; private set; }
		public void Play() => isPlaying = true;
	}

	public class Camera : Behaviour
	{
		public float aspect = 1.5f, orthographicSize = 5;
		public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();

		// A plain orthographic mapping of the screen onto the world around the camera.
		public Vector3 ScreenToWorldPoint(Vector3 p) => transform.position + new Vector3(
			(p.x / Screen.width - 0.5f) * 2 * orthographicSize * aspect, (p.y / Screen.height - 0.5f) * 2 * orthographicSize, p.z);
	}

	/// <summary>Ints and strings kept in memory, read from PlayerPrefs.txt in the working directory at first use, written on Save.</summary>
	public static class PlayerPrefs
	{
		const string file = "PlayerPrefs.txt";
		static Dictionary<string, object> values;

		static Dictionary<string, object> Values
		{
			get
			{
				if (values != null) return values;
				values = new Dictionary<string, object>();
				if (File.Exists(file))
					foreach (var line in File.ReadAllLines(file).Select(l => l.Split('\t')).Where(p => p.Length == 3))
						values[line[1]] = line[0] == "i" ? int.Parse(line[2]) : (object)line[2];
				return values;
			}
		}
		internal static void Forget() => values = new Dictionary<string, object>();

		static T Get<T>(string key, T fallback) => Values.TryGetValue(key, out var v) && v is T t ? t : fallback;
		public static int GetInt(string key, int defaultValue = 0) => Get(key, defaultValue);
		public static string GetString(string key, string defaultValue = "") => Get(key, defaultValue);
		public static void SetInt(string key, int value) => Values[key] = value;
		public static void SetString(string key, string value) => Values[key] = value;
		public static void DeleteAll() => Values.Clear();
		public static void Save() => File.WriteAllLines(file, Values.Select(p =>
			(p.Value is int ? "i" : "s") + "\t" + p.Key + "\t" + p.Value));
	}

	public class AndroidJavaObject
	{
		readonly string className;
		public AndroidJavaObject(string className, params object[] args) : this(true, className) => Print("new", args);
		protected AndroidJavaObject(bool quiet, string className) { this.className = className; }

		void Print(string method, object[] args) => Debug.Log("Android: " + className + "." + method + "(" + string.Join(", ", args) + ")");
		public void Call(string method, params object[] args) => Print(method, args);
		public T Call<T>(string method, params object[] args) { Print(method, args); return Result<T>(className); }
		public T GetStatic<T>(string field) => Result<T>(className + "." + field);
		static T Result<T>(string name) =>
			typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(true, name) : typeof(T) == typeof(string) ? (T)(object)name : default;
		public override string ToString() => className;
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(true, className) { }
	}
}
