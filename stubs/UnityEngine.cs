// Stand-in for the Unity engine: the types and members that src/ calls, and Engine, the host's part
// (restart, frame loop, input). What a device would show is printed.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using N = System.Numerics;

namespace UnityEngine
{
	public class Object
	{
		public string name;
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		public static void print (object message)
		{
			System.Console.WriteLine (message);
		}

		public void StartCoroutine (IEnumerator routine)
		{
			if (routine.MoveNext ())
				Engine.coroutines.Add (routine);
		}
	}

	public class GameObject : Object
	{
		internal static List<GameObject> all = new List<GameObject> ();
		internal List<Component> components = new List<Component> ();
		public Transform transform;
		public bool activeSelf = true;

		public GameObject (string name)
		{
			this.name = name;
			all.Add (this);
			transform = AddComponent<Transform> ();
		}

		public GameObject gameObject { get { return this; } }

		public void SetActive (bool value)
		{
			activeSelf = value;
		}

		public T AddComponent<T> () where T : Component, new ()
		{
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		public static GameObject Find (string name)
		{
			return all.Find (g => g.activeSelf && g.name == name);
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.LookRotation (new Vector3 (0, 0, 1));
		public Vector3 forward { get { return rotation * new Vector3 (0, 0, 1); } }
	}

	public struct Vector3
	{
		internal N.Vector3 v;

		public Vector3 (float x, float y, float z)
		{
			v = new N.Vector3 (x, y, z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b)
		{
			return new Vector3 { v = a.v - b.v };
		}

		public static Vector3 RotateTowards (Vector3 current, Vector3 target, float maxRadiansDelta, float maxMagnitudeDelta)
		{
			N.Vector3 from = N.Vector3.Normalize (current.v), to = N.Vector3.Normalize (target.v);
			float length = current.v.Length () + System.Math.Clamp (target.v.Length () - current.v.Length (), -maxMagnitudeDelta, maxMagnitudeDelta);
			float angle = System.MathF.Acos (System.Math.Clamp (N.Vector3.Dot (from, to), -1f, 1f));
			if (angle > maxRadiansDelta) {
				N.Vector3 axis = N.Vector3.Cross (from, to);
				if (axis.LengthSquared () < 1e-12f)
					axis = N.Vector3.Cross (from, System.MathF.Abs (from.X) < 0.9f ? N.Vector3.UnitX : N.Vector3.UnitY);
				to = N.Vector3.Transform (from, N.Quaternion.CreateFromAxisAngle (N.Vector3.Normalize (axis), maxRadiansDelta));
			}
			return new Vector3 { v = to * length };
		}

		public override string ToString ()
		{
			return string.Format ("({0:F2}, {1:F2}, {2:F2})", v.X, v.Y, v.Z);
		}
	}

	public struct Quaternion
	{
		N.Quaternion q;

		// Turns +Z onto forward, keeping +Y up.
		public static Quaternion LookRotation (Vector3 forward)
		{
			N.Vector3 f = N.Vector3.Normalize (forward.v);
			N.Vector3 r = N.Vector3.Normalize (N.Vector3.Cross (N.Vector3.UnitY, f));
			N.Vector3 u = N.Vector3.Cross (f, r);
			N.Matrix4x4 m = new N.Matrix4x4 (r.X, r.Y, r.Z, 0, u.X, u.Y, u.Z, 0, f.X, f.Y, f.Z, 0, 0, 0, 0, 1);
			return new Quaternion { q = N.Quaternion.CreateFromRotationMatrix (m) };
		}

		public static Vector3 operator * (Quaternion rotation, Vector3 point)
		{
			return new Vector3 { v = N.Vector3.Transform (point.v, rotation.q) };
		}
	}

	public static class Time
	{
		/// <summary>
		/// Engine.Frame sets this to a fixed 1/60 before each frame, unlike Unity, which measures
		/// how long the last frame took.
		/// </summary>
		public static float deltaTime;
	}

	// Save writes the settings to a file beside the program; a start reads it.
	public static class PlayerPrefs
	{
		static string file = Path.Combine (System.AppContext.BaseDirectory, "PlayerPrefs.txt");
		static Dictionary<string, string> prefs;

		static PlayerPrefs ()
		{
			Load ();
		}

		internal static void Load ()
		{
			prefs = new Dictionary<string, string> ();
			if (File.Exists (file))
				foreach (string line in File.ReadAllLines (file)) {
					string[] pair = line.Split ('\t');
					prefs [pair [0]] = pair [1];
				}
		}

		public static string GetString (string key)
		{
			string value;
			return prefs.TryGetValue (key, out value) ? value : "";
		}

		public static void SetString (string key, string value)
		{
			prefs [key] = value;
		}

		public static int GetInt (string key)
		{
			int value;
			return int.TryParse (GetString (key), out value) ? value : 0;
		}

		public static void SetInt (string key, int value)
		{
			SetString (key, value.ToString ());
		}

		public static void Save ()
		{
			File.WriteAllLines (file, prefs.Select (p => p.Key + "\t" + p.Value));
		}
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
	}

	// A texture where Resources/path.png is beside the program, else null.
	public static class Resources
	{
		/// <summary>
		/// The type argument is ignored in this stub, and only a .png beside the program counts;
		/// Unity loads an asset of the given type built from a Resources folder.
		/// </summary>
		public static Object Load (string path, System.Type systemTypeInstance)
		{
			if (!File.Exists (Path.Combine (System.AppContext.BaseDirectory, "Resources", path + ".png")))
				return null;
			return new Texture2D { name = path };
		}
	}

	public class GUIStyle
	{
	}

	public class GUISkin : Object
	{
		public GUIStyle[] customStyles;
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	// No renderer: drawing does nothing.
	public static class GUI
	{
		public static GUISkin skin;
		internal static float clickX = -1, clickY;

		public static void DrawTexture (Rect position, Texture image)
		{
		}

		// The first button drawn under the click takes it.
		public static bool Button (Rect position, Texture image, GUIStyle style)
		{
			if (clickX < 0 || clickX < position.x || clickY < position.y || clickX >= position.x + position.width || clickY >= position.y + position.height)
				return false;
			clickX = -1;
			return true;
		}
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 800 by 480 in this stub, where Unity reports the size of the real screen or
		/// window.
		/// </summary>
		public static int width = 800, height = 480;
	}

	public enum KeyCode
	{
		None,
		Escape
	}

	public static class Input
	{
		internal static KeyCode key;

		public static bool GetKeyDown (KeyCode key)
		{
			return key == Input.key;
		}
	}

	public static class Application
	{
		/// <summary>
		/// Only prints the index; Unity would replace the current scene with the one at that build
		/// index.
		/// </summary>
		public static void LoadLevel (int index)
		{
			System.Console.WriteLine ("LoadLevel " + index);
		}

		public static void OpenURL (string url)
		{
			System.Console.WriteLine ("OpenURL " + url);
		}

		/// <summary>
		/// Sets a flag that the host loop checks instead of ending the process, and does not write
		/// PlayerPrefs, which Unity saves to disk on quit.
		/// </summary>
		public static void Quit ()
		{
			System.Console.WriteLine ("Quit");
			Engine.quitting = true;
		}
	}

	public enum AndroidActivityIndicatorStyle
	{
		Large
	}

	public static class Handheld
	{
		public static void SetActivityIndicatorStyle (AndroidActivityIndicatorStyle style)
		{
			System.Console.WriteLine ("ActivityIndicatorStyle " + style);
		}

		public static void StartActivityIndicator ()
		{
			System.Console.WriteLine ("StartActivityIndicator");
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public static class Engine
	{
		public static bool quitting;
		public static List<IEnumerator> coroutines = new List<IEnumerator> ();

		// A restart: an empty scene and the saved settings.
		public static void Boot ()
		{
			GameObject.all.Clear ();
			coroutines.Clear ();
			quitting = false;
			PlayerPrefs.Load ();
		}

		// A click is from the top left of the screen; a negative one is none.
		public static void Frame (float clickX = -1, float clickY = -1, KeyCode key = KeyCode.None)
		{
			Time.deltaTime = 1f / 60f;
			Input.key = key;
			GUI.clickX = clickX;
			GUI.clickY = clickY;
			Call ("Start");
			Call ("Update");
			coroutines.RemoveAll (r => !(r.Current is WaitForSeconds w && (w.seconds -= Time.deltaTime) > 0) && !r.MoveNext ());
			Call ("OnGUI");
		}

		static void Call (string method)
		{
			foreach (MonoBehaviour behaviour in GameObject.all.Where (g => g.activeSelf).SelectMany (g => g.components).OfType<MonoBehaviour> ().ToList ()) {
				if (method == "Start") {
					if (behaviour.started)
						continue;
					behaviour.started = true;
				}
				MethodInfo m = behaviour.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (m != null)
					m.Invoke (behaviour, null);
			}
		}
	}
}
