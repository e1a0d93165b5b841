// Plain stand-in for the Unity engine (not to be had here): the player loop, the scene switch and
// the services the scripts call. Engine is the host's side, which the game's start drives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;

namespace UnityEngine
{
	public static class Engine
	{
		public static List<GameObject> objects = new List<GameObject> ();
		/// <summary>
		/// The captions of the labels, buttons and text fields that OnGUI drew in the last frame.
		/// </summary>
		public static List<string> captions = new List<string> ();
		public static string click;
		public static string typed;
		public static float? slide;
		public static bool quit;
		/// <summary>
		/// Builds the objects of a scene by its name; the start sets it.
		/// </summary>
		public static Action<string> build;
		internal static string nextLevel;
		static List<IEnumerator> routines = new List<IEnumerator> ();

		public static void Load (string scene)
		{
			foreach (GameObject obj in objects.ToList ())
				Object.Destroy (obj);
			routines.Clear ();
			Application.loadedLevelName = scene;
			build (scene);
		}

		/// <summary>
		/// Start once before a behaviour's first frame, then FixedUpdate, Update, coroutines and OnGUI;
		/// the user's input lasts one frame, and a level asked for is loaded at the end.
		/// </summary>
		public static void Frame ()
		{
			Time.time += Time.deltaTime;
			captions.Clear ();
			List<MonoBehaviour> behaviours = objects.SelectMany (o => o.components).OfType<MonoBehaviour> ().ToList ();
			foreach (MonoBehaviour behaviour in behaviours.Where (b => !b.started)) {
				behaviour.started = true;
				Call (behaviour, "Start");
			}
			foreach (string message in new[] { "FixedUpdate", "Update" })
				behaviours.ForEach (b => Call (b, message));
			routines.ToList ().ForEach (Resume);
			behaviours.ForEach (b => Call (b, "OnGUI"));
			click = typed = null;
			slide = null;
			if (nextLevel != null) {
				string scene = nextLevel;
				nextLevel = null;
				Load (scene);
			}
		}

		/// <summary>
		/// Calls a script's message method, private ones too; an exception is printed and the loop goes on.
		/// </summary>
		internal static void Call (MonoBehaviour behaviour, string methodName, object value = null)
		{
			MethodInfo method = behaviour.GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null || behaviour.destroyed)
				return;
			try {
				method.Invoke (behaviour, method.GetParameters ().Length == 0 ? null : new[] { value });
			} catch (TargetInvocationException e) {
				Console.WriteLine (e.InnerException);
			}
		}

		internal static void StartCoroutine (IEnumerator routine)
		{
			routines.Add (routine);
			Resume (routine);
		}

		static void Resume (IEnumerator routine)
		{
			try {
				if (routine.MoveNext ())
					return;
			} catch (Exception e) {
				Console.WriteLine (e);
			}
			routines.Remove (routine);
		}

		internal static bool Button (string caption)
		{
			captions.Add (caption);
			return caption == click;
		}
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public const float deltaTime = 0.02f;
	}

	public static class Application
	{
		public static string loadedLevelName;

		public static void LoadLevel (string name) => Engine.nextLevel = name;

		public static void OpenURL (string url) => Console.WriteLine ("open " + url);

		public static void Quit () => Engine.quit = true;
	}

	/// <summary>
	/// A real HTTP GET through HttpClient, which honours http_proxy; text is "" on failure.
	/// </summary>
	public class WWW
	{
		public string text = "";

		public WWW (string url)
		{
			try {
				using (HttpClient client = new HttpClient ())
					text = client.GetStringAsync (url).Result;
			} catch (AggregateException) {
			}
		}
	}

	/// <summary>
	/// Kept in a file beside the program, so a value lasts to the next run.
	/// </summary>
	public static class PlayerPrefs
	{
		static readonly string file = Path.Combine (AppContext.BaseDirectory, "playerprefs.json");

		static Dictionary<string, string> Load () => File.Exists (file) ? JsonSerializer.Deserialize<Dictionary<string, string>> (File.ReadAllText (file)) : new Dictionary<string, string> ();

		static void Set (string key, string value)
		{
			Dictionary<string, string> prefs = Load ();
			prefs [key] = value;
			File.WriteAllText (file, JsonSerializer.Serialize (prefs));
		}

		public static bool HasKey (string key) => Load ().ContainsKey (key);

		public static string GetString (string key, string defaultValue = "") => Load ().TryGetValue (key, out string value) ? value : defaultValue;

		public static int GetInt (string key, int defaultValue = 0) => int.TryParse (GetString (key, null), out int value) ? value : defaultValue;

		public static void SetString (string key, string value) => Set (key, value);

		public static void SetInt (string key, int value) => Set (key, value.ToString ());

		public static void DeleteAll () => File.Delete (file);
	}

	public static class SystemInfo
	{
		public static readonly string deviceUniqueIdentifier = Convert.ToHexString (SHA1.HashData (Encoding.UTF8.GetBytes (Environment.MachineName))).ToLowerInvariant ();
	}

	public static class Screen
	{
		public static int width;
		public static int height;

		public static void SetResolution (int width, int height, bool fullscreen)
		{
			Screen.width = width;
			Screen.height = height;
		}
	}

	public static class QualitySettings
	{
		public static readonly string[] names = { "Fastest", "Fast", "Simple", "Good", "Beautiful", "Fantastic" };
		static int level = 3;

		public static int GetQualityLevel () => level;

		public static void SetQualityLevel (int index, bool applyExpensiveChanges) => level = index;
	}
}
