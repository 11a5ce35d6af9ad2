// Stand-in for the Unity engine's player loop and its static services (Application, Input,
// Resources, Debug, Random): only what the scripts of src/ and the host example call. The host
// builds each scene through Engine.BuildScene and drives the frames, taps, keys and contacts.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		public static Action<int> BuildScene;
		public static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> destroyed = new List<Object>();
		internal static int nextLevel = -1;
		internal static KeyCode? keyDown;
		static KeyCode? keyPressed;
		static readonly HashSet<Component> started = new HashSet<Component>();

		// Removes every object of the scene and has the host build scene `level` at once.
		public static void LoadLevel(int level) {
			objects.Clear();
			started.Clear();
			Application.loadedLevel = level;
			BuildScene(level);
		}

		// The key is down during the next frame only.
		public static void PressKey(KeyCode key) {
			keyPressed = key;
		}

		// One frame: FixedUpdate, then Update, on every live component.
		public static void Step() {
			keyDown = keyPressed;
			keyPressed = null;
			Frame(components => {
				Send(components, "FixedUpdate");
				Send(components, "Update");
			});
			keyDown = null;
		}

		public static void Tap(GameObject target) {
			Frame(components => Send(target.components, "OnMouseDown"));
		}

		// A contact between two objects: each is given the other.
		public static void Hit(GameObject a, GameObject b) {
			Frame(components => {
				Send(a.components, "OnCollisionEnter2D", new Collision2D { gameObject = b });
				Send(b.components, "OnCollisionEnter2D", new Collision2D { gameObject = a });
			});
		}

		// Starts the components not yet started, does the frame's work on the objects live at its
		// start, then takes out what was destroyed and loads the level asked for.
		static void Frame(Action<List<Component>> work) {
			List<Component> components = objects.SelectMany(o => o.components).ToList();
			Send(components.Where(c => started.Add(c)).ToList(), "Start");
			work(components);
			objects.RemoveAll(o => destroyed.Contains(o));
			destroyed.Clear();
			if (nextLevel >= 0) {
				int level = nextLevel;
				nextLevel = -1;
				LoadLevel(level);
			}
		}

		static void Send(List<Component> components, string method, params object[] args) {
			foreach (Component component in components) {
				MethodInfo info = component.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (info != null)
					info.Invoke(component, BindingFlags.DoNotWrapExceptions, null, args, null);
			}
		}
	}

	public static class Application {
		public static int loadedLevel;
		public static bool isPlaying = true;
		// Outside the checkout; a test points it at a folder of its own.
		public static string persistentDataPath = Directory.CreateDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "game_scripts")).FullName;

		// At the end of the frame.
		public static void LoadLevel(int index) {
			Engine.nextLevel = index;
		}

		// Ends the host's run.
		public static void Quit() {
			isPlaying = false;
		}

		// There is no browser or messaging app here: the address is printed.
		public static void OpenURL(string url) {
			Debug.Log("OpenURL: " + url);
		}
	}

	public enum KeyCode { Escape = 27 }

	public static class Input {
		public static bool GetKeyDown(KeyCode key) {
			return Engine.keyDown == key;
		}
	}

	public static class Resources {
		// The placeholder image Resources/<path>.png that ships with the scripts, or null.
		public static Object Load(string path) {
			if (!File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png")))
				return null;
			return new Texture2D { name = path };
		}
	}

	public static class Debug {
		public static void Log(object message) {
			Console.WriteLine(message);
		}
	}

	public static class Random {
		static readonly System.Random source = new System.Random();

		// max is excluded.
		public static int Range(int min, int max) {
			return source.Next(min, max);
		}
	}
}
