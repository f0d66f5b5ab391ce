// Stand-ins for the Android side: Unity's Java player class, the channel SDK's Java class
// (com.obritra.sdk.U3dPlugin) and the StartApp ad SDK. Not the real SDKs: they print each call, show
// no ad and take no payment.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace com.unity3d.player
{
	public static class UnityPlayer
	{
		// how Java talks to scripts: delivered to that active object at the start of the next frame
		public static void UnitySendMessage (string objectName, string methodName, string argument)
		{
			Engine.messages.Add ((objectName, methodName, argument));
		}
	}
}

namespace com.obritra.sdk
{
	public static class U3dPlugin
	{
		// the SDK's replies to queries, by function (set by the example's `sdk` command and by tests)
		public static readonly Dictionary<string, string> replies = new Dictionary<string, string> ();
		// the calls made, as "func,par1,par2"
		public static readonly List<string> calls = new List<string> ();

		// the requested ad is shown and closed at once; no package is ever paid for here
		public static void U3dCallIOS (string func, string par1, string par2)
		{
			record ("U3dCallIOS", func, par1, par2);
			com.unity3d.player.UnityPlayer.UnitySendMessage ("UnityCallSDK", "SDKCallU3D", func);
		}

		public static void U3dInitCallBack (string func, string par1, string par2)
		{
			record ("U3dInitCallBack", func, par1, par2);
		}

		public static string U3dCallIOSBackString (string func, string par1, string par2)
		{
			return replies.TryGetValue (func, out string reply) ? reply : "";
		}

		static void record (string method, string func, string par1, string par2)
		{
			calls.Add (func + "," + par1 + "," + par2);
			Console.WriteLine ("SDK " + method + "(" + func + ", " + par1 + ", " + par2 + ")");
		}
	}
}

namespace StartApp
{
	public static class StartAppWrapper
	{
		public static void loadAd ()
		{
			Console.WriteLine ("StartApp loadAd");
		}

		// no exit ad: the back key is left to the game
		public static bool onBackPressed (string gameObjectName)
		{
			return false;
		}
	}
}
