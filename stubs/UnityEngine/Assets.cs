// Stand-in for the Unity engine: assets, rendering and sound components, saved settings, the log
// and the application. There is no art or audio here: sprites are blank placeholders that carry
// their asset's name, and a played sound prints its clip's name.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public class Sprite : Object { }

	public class AudioClip : Object { }

	public class TextAsset : Object
	{
		public string text;
	}

	public class SpriteRenderer : Behaviour
	{
		public Sprite sprite;
	}

	public class TextMesh : Component
	{
		public string text;
	}

	public class Animator : Behaviour
	{
		internal readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public void SetBool(string name, bool value) { bools[name] = value; }
	}

	public class AudioSource : Behaviour
	{
		public void PlayOneShot(AudioClip clip) { Console.WriteLine("sound " + clip.name); }
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { Console.WriteLine("sound " + clip.name); }
	}

	public static class Resources
	{
		/// The prefab the host registered under that name.
		public static Object Load(string path)
		{
			return new Prefab { name = path, build = Engine.prefabs[path] };
		}

		/// A text asset is Resources/<path>.txt beside the program; anything else is a blank placeholder sprite.
		public static T Load<T>(string path) where T : Object
		{
			if (typeof(T) == typeof(TextAsset))
				return (T)(Object)new TextAsset { name = path, text = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt")) };
			return (T)(Object)new Sprite { name = path };
		}
	}

	/// Kept in memory for the run.
	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt(string key, int defaultValue) { int value; return ints.TryGetValue(key, out value) ? value : defaultValue; }
		public static void SetInt(string key, int value) { ints[key] = value; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Application
	{
		/// The scene is replaced at the end of the frame.
		public static void LoadLevel(string name) { Engine.pendingScene = name; }
		public static void Quit() { Engine.quit = true; }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}
