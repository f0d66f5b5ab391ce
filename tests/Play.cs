// Test helper: each test starts from a reset engine and the scripts' statics as they were at load,
// then runs the game through the example host's commands.
using System.Linq;
using System.Reflection;
using com.obritra.sdk;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

static class Play
{
	static readonly (FieldInfo field, object value)[] statics = typeof (Menu_Manager).Assembly.GetTypes ()
		.SelectMany (t => t.GetFields (BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
		.Where (f => !f.IsLiteral && !f.IsInitOnly).Select (f => (f, f.GetValue (null))).ToArray ();

	public static void Start (params string[] lines)
	{
		Engine.Reset ();
		foreach (var (field, value) in statics)
			field.SetValue (null, value);
		Program.Reset ();
		Scenes.Register ();
		Run (lines);
	}

	// the Menu, through the splash
	public static void ToMenu ()
	{
		Run ("wait 7.2");
		Assert.Equal ("Menu", Application.loadedLevelName);
	}

	// the levels dialogue, through play and the store
	public static void ToLevels ()
	{
		Run ("click play", "wait 1.1", "click select_level_dialogue", "wait 0.1");
		Assert.True (Active ("levelsDialogue"));
	}

	// level 1 with the chosen plane, through the menu
	public static void ToLevel ()
	{
		ToMenu ();
		ToLevels ();
		Run ("click level1_Button", "click load_level", "wait 2.3");
		Assert.Equal ("Level1", Application.loadedLevelName);
	}

	// frames past Application.Quit, where the host stops
	public static void Frames (float seconds)
	{
		for (int i = 0; i < System.Math.Round (seconds / 0.02); i++)
			Engine.Frame (0.02f);
	}

	// what the SDK reports, as it does: to UnityCallSDK on the next frame
	public static void Callback (string func)
	{
		com.unity3d.player.UnityPlayer.UnitySendMessage ("UnityCallSDK", "SDKCallU3D", func);
		Run ("wait 0.02");
	}

	// the camera's heading points at the target
	public static bool Faces (Transform camera, Transform target)
	{
		Vector3 d = target.position - camera.position;
		double heading = System.Math.Atan2 (d.x, d.z) * 180 / System.Math.PI;
		return System.Math.Abs (((camera.eulerAngles.y - heading) % 360 + 540) % 360 - 180) < 0.5;
	}

	public static string Text (string name)
	{
		return Obj (name).GetComponent<UnityEngine.UI.Text> ().text;
	}

	public static void Run (params string[] lines)
	{
		foreach (string line in lines)
			Program.Execute (line);
		Assert.Empty (Engine.exceptions);
	}

	// any object, active or not
	public static GameObject Obj (string name)
	{
		return Engine.root_objects.SelectMany (r => below (r.transform)).Select (t => t.gameObject).First (g => g.name == name);
	}

	static System.Collections.Generic.IEnumerable<Transform> below (Transform t)
	{
		return new[] { t }.Concat (Enumerable.Range (0, t.childCount).SelectMany (i => below (t.GetChild (i))));
	}

	public static bool Active (string name)
	{
		return Obj (name).activeInHierarchy;
	}

	public static bool Called (string func)
	{
		return U3dPlugin.calls.Any (c => c.StartsWith (func + ","));
	}
}
