// Stand-in for the Unity engine (UnityEngine): not Unity. Vector math on System.Numerics, time,
// input, saved settings, the application and the few components the scripts touch; no rendering,
// physics or audio output.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using N = System.Numerics;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2 (float x, float y) { this.x = x; this.y = y; }

		public static Vector2 zero { get { return new Vector2 (0, 0); } }
		public static Vector2 operator - (Vector2 a, Vector2 b) { return new Vector2 (a.x - b.x, a.y - b.y); }
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 forward { get { return new Vector3 (0, 0, 1); } }
		public static Vector3 up { get { return new Vector3 (0, 1, 0); } }
		public static Vector3 operator + (Vector3 a, Vector3 b) { return from (a.numerics + b.numerics); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return from (a.numerics - b.numerics); }
		public static Vector3 operator * (Vector3 a, float d) { return from (a.numerics * d); }

		public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			N.Vector3 d = target.numerics - current.numerics;
			float length = d.Length ();
			if (length <= maxDistanceDelta || length == 0)
				return target;
			return from (current.numerics + d / length * maxDistanceDelta);
		}

		internal N.Vector3 numerics { get { return new N.Vector3 (x, y, z); } }
		internal static Vector3 from (N.Vector3 v) { return new Vector3 (v.X, v.Y, v.Z); }
		public override string ToString () { return string.Format ("({0:0.##}, {1:0.##}, {2:0.##})", x, y, z); }
	}

	public struct Quaternion
	{
		internal N.Quaternion q;

		internal static Quaternion identity { get { return new Quaternion { q = N.Quaternion.Identity }; } }

		// z, then x, then y, as Unity turns
		public static Quaternion Euler (float x, float y, float z)
		{
			return new Quaternion { q = N.Quaternion.CreateFromYawPitchRoll (y * Mathf.Deg2Rad, x * Mathf.Deg2Rad, z * Mathf.Deg2Rad) };
		}

		internal static Quaternion AngleAxis (float angle, Vector3 axis)
		{
			return new Quaternion { q = N.Quaternion.CreateFromAxisAngle (N.Vector3.Normalize (axis.numerics), angle * Mathf.Deg2Rad) };
		}

		public static Vector3 operator * (Quaternion r, Vector3 v) { return Vector3.from (N.Vector3.Transform (v.numerics, r.q)); }

		public Vector3 eulerAngles
		{
			get
			{
				float x = MathF.Asin (Math.Clamp (2 * (q.W * q.X - q.Y * q.Z), -1, 1));
				float y = MathF.Atan2 (2 * (q.W * q.Y + q.X * q.Z), 1 - 2 * (q.X * q.X + q.Y * q.Y));
				float z = MathF.Atan2 (2 * (q.W * q.Z + q.X * q.Y), 1 - 2 * (q.X * q.X + q.Z * q.Z));
				return new Vector3 (degrees (x), degrees (y), degrees (z));
			}
		}

		static float degrees (float radians)
		{
			float d = radians * Mathf.Rad2Deg % 360;
			return d < 0 ? d + 360 : d;
		}
	}

	public struct Rect
	{
		float x, y, width, height;

		public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }

		public bool Contains (Vector2 point)
		{
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}
	}

	public static class Mathf
	{
		internal const float Deg2Rad = MathF.PI / 180, Rad2Deg = 180 / MathF.PI;

		public static float Lerp (float a, float b, float t) { return a + (b - a) * Math.Clamp (t, 0, 1); }
		public static float Clamp (float value, float min, float max) { return Math.Max (min, Math.Min (max, value)); }
		public static float Sign (float f) { return f >= 0 ? 1 : -1; }
		public static float Round (float f) { return MathF.Round (f, MidpointRounding.ToEven); }

		public static float LerpAngle (float a, float b, float t)
		{
			float delta = ((b - a) % 360 + 360) % 360;
			if (delta > 180)
				delta -= 360;
			return a + delta * Math.Clamp (t, 0, 1);
		}
	}

	public static class Time
	{
		public static float timeScale { get; set; } = 1;
		public static float deltaTime { get; internal set; }
		public static float smoothDeltaTime { get; internal set; }
		public static float unscaledDeltaTime { get; internal set; }
	}

	// kept in memory
	public static class PlayerPrefs
	{
		static readonly SortedDictionary<string, object> prefs = new SortedDictionary<string, object> ();

		public static IEnumerable<KeyValuePair<string, object>> all { get { return prefs.ToList (); } }
		public static bool HasKey (string key) { return prefs.ContainsKey (key); }
		public static int GetInt (string key) { return prefs.TryGetValue (key, out object v) && v is int i ? i : 0; }
		public static void SetInt (string key, int value) { prefs[key] = value; }
		public static string GetString (string key) { return prefs.TryGetValue (key, out object v) && v is string s ? s : ""; }
		public static void SetString (string key, string value) { prefs[key] = value; }
		public static void DeleteKey (string key) { prefs.Remove (key); }
		public static void DeleteAll () { prefs.Clear (); }
		/// <summary>
		/// Save does nothing in this stub, unlike Unity, which writes the prefs to storage; values
		/// live only in memory.
		/// </summary>
		public static void Save () { }
	}

	public enum KeyCode { Escape }

	public enum TouchPhase { Began, Moved, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position { get; set; }
		public TouchPhase phase { get; set; }
		public int fingerId { get; set; }
	}

	// what the host sets holds for one frame: a key is down on the next frame and up on the one after
	public static class Input
	{
		static HashSet<KeyCode> pressed = new HashSet<KeyCode> (), down = new HashSet<KeyCode> (), up = new HashSet<KeyCode> ();
		static readonly List<Touch> next_touches = new List<Touch> ();

		public static Touch[] touches { get; private set; } = new Touch[0];
		public static bool GetKeyDown (KeyCode key) { return down.Contains (key); }
		public static bool GetKeyUp (KeyCode key) { return up.Contains (key); }
		public static void PressKey (KeyCode key) { pressed.Add (key); }
		public static void AddTouch (Touch touch) { next_touches.Add (touch); }

		internal static void next_frame ()
		{
			up = down;
			down = pressed;
			pressed = new HashSet<KeyCode> ();
			touches = next_touches.ToArray ();
			next_touches.Clear ();
		}

		internal static void reset ()
		{
			pressed.Clear ();
			down.Clear ();
			up.Clear ();
			next_touches.Clear ();
			touches = new Touch[0];
		}
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 1280 by 720 here, unlike Unity, where width and height give the current screen
		/// or window size.
		/// </summary>
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
		public static int sleepTimeout { get; set; }
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; } = -1;
		public static string loadedLevelName { get; internal set; }

		public static void Quit () { Engine.quit = true; }
		public static void LoadLevel (int index) { Engine.request_load (index); }
		public static AsyncOperation LoadLevelAsync (int index) { return Engine.request_async (index); }
	}

	public class AsyncOperation
	{
		internal int index;
		public bool isDone { get; internal set; }
		public float progress { get; internal set; }
	}

	public class AnimationState
	{
		public float speed = 1, time, length = 1;
	}

	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState> ();

		/// <summary>
		/// A clip that was never added throws KeyNotFoundException here, unlike Unity, which gives
		/// null.
		/// </summary>
		public AnimationState this[string clip] { get { return states[clip]; } }
		public void AddClip (string clip) { states[clip] = new AnimationState (); }
		public bool Play (string clip) { return states.ContainsKey (clip); }
	}

	public static class AudioListener
	{
		public static float volume { get; set; } = 1;
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }
		public bool mute { get; set; }
		/// <summary>
		/// isPlaying stays true until Stop in this stub, unlike Unity, where it turns false once a
		/// non-looping clip ends.
		/// </summary>
		public void Play () { isPlaying = true; }
		public void Stop () { isPlaying = false; }
	}

	public class SpriteRenderer : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class Rigidbody : Component
	{
		public bool freezeRotation { get; set; }
	}

	public static class Debug
	{
		public static void Log (object message) { Console.WriteLine (message); }
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random ();
		public static int Range (int min, int max) { return random.Next (min, max); }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu (string menuName) { }
	}

	public class HideInInspector : Attribute { }

	// Calls the public static method of the C# class whose full name is className: the Java class's
	// stand-in. Where there is none it throws, as Unity does off Android.
	public class AndroidJavaClass
	{
		readonly Type type;

		public AndroidJavaClass (string className)
		{
			type = AppDomain.CurrentDomain.GetAssemblies ().Select (a => a.GetType (className)).FirstOrDefault (t => t != null)
				?? throw new Exception ("java class not found: " + className);
		}

		public void CallStatic (string methodName, params object[] args)
		{
			CallStatic<object> (methodName, args);
		}

		public T CallStatic<T> (string methodName, params object[] args)
		{
			return (T)type.GetMethod (methodName).Invoke (null, BindingFlags.DoNotWrapExceptions, null, args, null);
		}
	}
}
