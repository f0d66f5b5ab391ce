// Stand-in for the Unity engine (UnityEngine): not Unity. Only the objects, components and frame loop
// that the game's scripts use, and what the example host needs to build a scene and run frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string object_name;

		public virtual string name { get { return object_name; } set { object_name = value; } }

		// false when null or destroyed, as in Unity
		public static implicit operator bool (Object o)
		{
			return o is not null && !o.destroyed;
		}

		/// <summary>
		/// The object is destroyed at once here, while Unity's Destroy waits until the end of the
		/// current frame.
		/// </summary>
		public static void Destroy (Object o)
		{
			DestroyImmediate (o);
		}

		public static void DestroyImmediate (Object o)
		{
			if (o is GameObject g && g)
				Engine.destroy (g);
			else if (o is Component c && c)
				Engine.destroy (c);
		}

		public static void DontDestroyOnLoad (Object o)
		{
			GameObject g = o as GameObject ?? ((Component)o).gameObject;
			Transform root = g.transform;
			while (root.parent != null)
				root = root.parent;
			Engine.kept.Add (root.gameObject);
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();

		public GameObject (string name)
		{
			this.name = name;
			transform = new Transform ();
			transform.gameObject = this;
			components.Add (transform);
			Engine.roots.Add (this);
		}

		public Transform transform { get; }
		public bool activeSelf { get; private set; } = true;
		public bool activeInHierarchy { get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive (bool value)
		{
			bool was = activeInHierarchy;
			activeSelf = value;
			if (was != activeInHierarchy)
				Engine.activation_changed (this, !was);
		}

		public T GetComponent<T> () where T : class
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T AddComponent<T> () where T : Component, new ()
		{
			T c = new T ();
			c.gameObject = this;
			components.Add (c);
			Engine.added (c);
			return c;
		}

		// active objects only, at any depth; the loaded scene's before the kept ones
		public static GameObject Find (string name)
		{
			return Engine.roots.OrderBy (r => Engine.kept.Contains (r)).SelectMany (r => r.transform.subtree ())
				.Select (t => t.gameObject).FirstOrDefault (g => g.name == name && g.activeInHierarchy);
		}

		public void SendMessage (string method, object value)
		{
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour> ().ToList ())
				b.call (method, value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T> () where T : class
		{
			return gameObject.GetComponent<T> ();
		}
	}

	public class Behaviour : Component
	{
		bool is_enabled = true;

		public bool enabled
		{
			get { return is_enabled; }
			set
			{
				if (is_enabled == value)
					return;
				is_enabled = value;
				if (this is MonoBehaviour b && b.awoken && gameObject.activeInHierarchy && !Engine.building)
					b.call (value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		const BindingFlags all = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		internal bool awoken, started;
		internal readonly List<Engine.Routine> routines = new List<Engine.Routine> ();
		internal readonly List<Engine.Invocation> invokes = new List<Engine.Invocation> ();

		internal bool live { get { return this && enabled && gameObject.activeInHierarchy; } }

		// a message, as Unity sends it: nothing when the method is missing
		internal void call (string method, params object[] args)
		{
			MethodInfo m = GetType ().GetMethod (method, all);
			if (m != null)
				m.Invoke (this, BindingFlags.DoNotWrapExceptions, null, m.GetParameters ().Length == 0 ? null : args, null);
		}

		public void Invoke (string method, float time)
		{
			invokes.Add (new Engine.Invocation { method = method, due = Engine.clock + time, rate = -1 });
		}

		public void InvokeRepeating (string method, float time, float repeatRate)
		{
			invokes.Add (new Engine.Invocation { method = method, due = Engine.clock + time, rate = repeatRate });
		}

		/// <summary>
		/// Returns nothing here, unlike Unity, which returns a Coroutine that can be yielded on or
		/// stopped.
		/// </summary>
		public void StartCoroutine (IEnumerator routine)
		{
			Engine.Routine r = new Engine.Routine { steps = routine };
			routines.Add (r);
			Engine.advance (this, r);
		}

		public void StartCoroutine (string methodName)
		{
			StartCoroutine ((IEnumerator)GetType ().GetMethod (methodName, all).Invoke (this, null));
		}

		public void StopAllCoroutines ()
		{
			routines.Clear ();
		}
	}

	public class Transform : Component
	{
		Transform parent_transform;
		internal readonly List<Transform> children = new List<Transform> ();

		// no parent space: local and world values are one
		public Vector3 position { get; set; }
		public Vector3 localPosition { get { return position; } set { position = value; } }
		public Quaternion localRotation { get; set; } = Quaternion.identity;
		public Vector3 eulerAngles { get { return localRotation.eulerAngles; } }

		public Transform parent
		{
			get { return parent_transform; }
			set
			{
				if (parent_transform != null)
					parent_transform.children.Remove (this);
				else
					Engine.roots.Remove (gameObject);
				parent_transform = value;
				if (value != null)
					value.children.Add (this);
				else
					Engine.roots.Add (gameObject);
			}
		}

		public int childCount { get { return children.Count; } }
		public Transform GetChild (int index) { return children[index]; }

		internal IEnumerable<Transform> subtree ()
		{
			return new[] { this }.Concat (children.ToList ().SelectMany (c => c.subtree ()));
		}

		// direct children, active or not
		public Transform Find (string n)
		{
			// Matches a direct child's exact name only, whereas Unity's Transform.Find also
			// accepts a path such as "a/b".
			return children.FirstOrDefault (c => c.name == n);
		}

		public void LookAt (Transform target)
		{
			Vector3 d = target.position - position;
			float yaw = MathF.Atan2 (d.x, d.z) * Mathf.Rad2Deg;
			float pitch = -MathF.Atan2 (d.y, MathF.Sqrt (d.x * d.x + d.z * d.z)) * Mathf.Rad2Deg;
			localRotation = Quaternion.Euler (pitch, yaw, 0);
		}

		public void RotateAround (Vector3 point, Vector3 axis, float angle)
		{
			Quaternion q = Quaternion.AngleAxis (angle, axis);
			position = point + q * (position - point);
			localRotation = new Quaternion { q = q.q * localRotation.q };
		}

		// the object and all below it, private methods too
		public void BroadcastMessage (string methodName, SendMessageOptions options)
		{
			// The options argument is ignored and a missing method is skipped silently, whereas
			// Unity logs an error when RequireReceiver is given.
			foreach (Transform t in subtree ())
				t.gameObject.SendMessage (methodName, null);
		}
	}

	// The frame loop, scene loading and lifecycle calls: Unity's part, driven by the example host and
	// the tests.
	public static class Engine
	{
		internal class Routine { public IEnumerator steps; public double until; public int frame; }
		internal class Invocation { public string method; public double due; public float rate; }

		internal static readonly List<GameObject> roots = new List<GameObject> ();
		internal static readonly HashSet<GameObject> kept = new HashSet<GameObject> ();
		internal static readonly List<(string target, string method, string value)> messages = new List<(string, string, string)> ();
		static readonly List<MonoBehaviour> to_awake = new List<MonoBehaviour> ();
		internal static bool building;
		internal static double clock;
		static int frame_count;
		static int pending_load = -1;
		static AsyncOperation pending_async;

		// set by Application.Quit
		public static bool quit { get; internal set; }
		// what the scripts threw; Unity logs it and goes on with the frame
		public static readonly List<Exception> exceptions = new List<Exception> ();
		public static IEnumerable<GameObject> root_objects { get { return roots.ToList (); } }

		public static void Reset ()
		{
			roots.Clear ();
			kept.Clear ();
			SceneList.scenes.Clear ();
			messages.Clear ();
			to_awake.Clear ();
			exceptions.Clear ();
			building = quit = false;
			clock = 0;
			frame_count = 0;
			pending_load = -1;
			pending_async = null;
			Time.timeScale = 1;
			Time.deltaTime = Time.smoothDeltaTime = Time.unscaledDeltaTime = 0;
			Application.loadedLevel = -1;
			Application.loadedLevelName = null;
			AudioListener.volume = 1;
			PlayerPrefs.DeleteAll ();
			Input.reset ();
			com.obritra.sdk.U3dPlugin.replies.Clear ();
			com.obritra.sdk.U3dPlugin.calls.Clear ();
		}

		// destroys every root not kept, then builds the scene and wakes what it added
		public static void LoadScene (int index)
		{
			foreach (GameObject g in roots.ToList ())
				if (!kept.Contains (g))
					destroy (g);
			Application.loadedLevel = index;
			Application.loadedLevelName = SceneList.scenes[index].name;
			building = true;
			try {
				SceneList.scenes[index].build ();
			} finally {
				building = false;
			}
			List<MonoBehaviour> added_now = to_awake.ToList ();
			to_awake.Clear ();
			foreach (MonoBehaviour b in added_now)
				if (b && !b.awoken && b.gameObject.activeInHierarchy)
					wake (b);
		}

		internal static void request_load (int index)
		{
			pending_load = index;
		}

		internal static AsyncOperation request_async (int index)
		{
			pending_async = new AsyncOperation { index = index };
			return pending_async;
		}

		public static void Frame (float dt)
		{
			frame_count++;
			List<(string target, string method, string value)> sent = messages.ToList ();
			messages.Clear ();
			foreach (var m in sent) {
				GameObject g = GameObject.Find (m.target);
				if (g)
					run (() => g.SendMessage (m.method, m.value));
			}
			Input.next_frame ();
			Time.unscaledDeltaTime = dt;
			Time.deltaTime = Time.smoothDeltaTime = dt * Time.timeScale;
			clock += Time.deltaTime;

			// an asynchronous load goes on before Start and Update, as in Unity
			if (pending_async != null) {
				AsyncOperation op = pending_async;
				// Progress climbs by a fixed 0.3 each frame, capped at 0.9, and the scene loads on
				// the frame after that; in Unity the pace follows the real load.
				if (op.progress < 0.9f) {
					op.progress = Math.Min (0.9f, op.progress + 0.3f);
				} else {
					pending_async = null;
					LoadScene (op.index);
					op.progress = 1;
					op.isDone = true;
				}
			}
			foreach (MonoBehaviour b in behaviours ())
				if (b.live && !b.started) {
					b.started = true;
					run (() => b.call ("Start"));
				}
			foreach (MonoBehaviour b in behaviours ())
				if (b.live && b.started)
					run (() => b.call ("Update"));
			foreach (MonoBehaviour b in behaviours ()) {
				foreach (Invocation i in b.invokes.ToList ())
					if (b.live && clock >= i.due - 1e-6) {
						if (i.rate < 0)
							b.invokes.Remove (i);
						else
							i.due += i.rate;
						run (() => b.call (i.method));
					}
				foreach (Routine r in b.routines.ToList ())
					if (b.live && b.routines.Contains (r) && frame_count > r.frame && clock >= r.until - 1e-6)
						advance (b, r);
			}
			foreach (MonoBehaviour b in behaviours ())
				if (b.live && b.started)
					run (() => b.call ("LateUpdate"));

			if (pending_load >= 0) {
				int index = pending_load;
				pending_load = -1;
				LoadScene (index);
			}
		}

		static void run (Action a)
		{
			try {
				a ();
			} catch (Exception e) {
				exceptions.Add (e);
				Console.WriteLine ("Exception: " + e.GetType ().Name + ": " + e.Message);
			}
		}

		static List<MonoBehaviour> behaviours ()
		{
			return roots.ToList ().SelectMany (r => r.transform.subtree ())
				.SelectMany (t => t.gameObject.components.OfType<MonoBehaviour> ()).ToList ();
		}

		internal static void advance (MonoBehaviour b, Routine r)
		{
			if (!r.steps.MoveNext ()) {
				b.routines.Remove (r);
				return;
			}
			r.frame = frame_count;
			// Any yielded value other than WaitForSeconds, including WaitForEndOfFrame or a nested
			// IEnumerator, resumes on the next frame, unlike Unity, which waits on it.
			r.until = r.steps.Current is WaitForSeconds w ? clock + w.seconds : 0;
		}

		static void wake (MonoBehaviour b)
		{
			if (!b.awoken) {
				b.awoken = true;
				run (() => b.call ("Awake"));
			}
			if (b.enabled && b.live)
				run (() => b.call ("OnEnable"));
		}

		internal static void added (Component c)
		{
			if (c is MonoBehaviour b) {
				if (building)
					to_awake.Add (b);
				else if (c.gameObject.activeInHierarchy)
					wake (b);
			}
		}

		internal static void activation_changed (GameObject g, bool now_active)
		{
			if (building)
				return;
			foreach (Transform t in g.transform.subtree ()) {
				bool below = true;
				for (Transform u = t; u != g.transform; u = u.parent)
					below &= u.gameObject.activeSelf;
				if (!below)
					continue;
				foreach (MonoBehaviour b in t.gameObject.components.OfType<MonoBehaviour> ().ToList ()) {
					if (now_active)
						wake (b);
					else if (b.awoken && b.enabled) {
						b.routines.Clear ();
						run (() => b.call ("OnDisable"));
					}
				}
			}
		}

		internal static void destroy (GameObject g)
		{
			if (g.activeInHierarchy)
				g.SetActive (false);
			foreach (Transform t in g.transform.subtree ())
				foreach (Component c in t.gameObject.components.ToList ())
					destroy (c);
			foreach (Transform t in g.transform.subtree ())
				t.gameObject.destroyed = true;
			g.transform.parent?.children.Remove (g.transform);
			roots.Remove (g);
			kept.Remove (g);
		}

		internal static void destroy (Component c)
		{
			if (c is MonoBehaviour b) {
				if (b.live && b.awoken)
					run (() => b.call ("OnDisable"));
				b.routines.Clear ();
				b.invokes.Clear ();
			}
			c.destroyed = true;
			if (!(c is Transform))
				c.gameObject.components.Remove (c);
		}
	}
}
