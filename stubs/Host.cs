// Stands in for what the Unity engine does on the host's behalf: it keeps the scene's objects, runs
// frames (Start, Update, coroutines and delayed removals in scaled time, or in real time where a
// coroutine asks), passes on keys, taps and trigger entries, and has the host build each scene that
// is loaded.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		// The build's scene list, which Application.LoadLevel indexes.
		public static string[] scenes;
		// Builds the named scene's content; set by the host.
		public static Action<string> build;
		public static bool quit;
		public static List<GameObject> objects = new List<GameObject> ();
		internal static KeyCode? key;
		internal static string loading;
		static double time, realtime;
		static List<(GameObject owner, IEnumerator routine, bool real, double due)> waits = new List<(GameObject, IEnumerator, bool, double)> ();

		public static void Frame (float seconds)
		{
			Load ();
			time += seconds * Time.timeScale;
			realtime += seconds;
			List<Component> live = objects.Where (o => o.activeInHierarchy).SelectMany (o => o.components).ToList ();
			foreach (Component c in live.Where (c => !c.started)) {
				c.started = true;
				Send (c, "Start");
			}
			foreach (Component c in live.Where (c => c.gameObject.activeInHierarchy))
				Send (c, "Update");
			key = null;
			foreach (var w in waits.ToArray ())
				if (w.due <= (w.real ? realtime : time) && waits.Remove (w) && !w.owner.destroyed)
					Run (w.owner, w.routine);
			Load ();
		}

		// The key reads as pressed (Input.GetKeyDown) during the next frame.
		public static void Press (KeyCode pressed)
		{
			key = pressed;
		}

		// A tap on a button that calls that public method of the object's components.
		public static void Tap (GameObject button, string method)
		{
			SendAll (button, method, null, BindingFlags.Public);
		}

		public static void Enter (GameObject trigger, Collider other)
		{
			SendAll (trigger, "OnTriggerEnter", other);
		}

		internal static void SendAll (GameObject obj, string method, object arg = null, BindingFlags access = BindingFlags.Public | BindingFlags.NonPublic)
		{
			foreach (Component c in obj.components.ToArray ())
				Send (c, method, arg, access);
		}

		internal static void Send (Component c, string method, object arg = null, BindingFlags access = BindingFlags.Public | BindingFlags.NonPublic)
		{
			MethodInfo m = c.GetType ().GetMethod (method, BindingFlags.Instance | access);
			m?.Invoke (c, BindingFlags.DoNotWrapExceptions, null, m.GetParameters ().Length == 0 ? null : new[] { arg }, null);
		}

		internal static void Run (GameObject owner, IEnumerator routine)
		{
			if (routine.MoveNext ()) {
				bool real = routine.Current is WaitForSecondsRealtime;
				waits.Add ((owner, routine, real, (real ? realtime : time) + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
			}
		}

		static void Load ()
		{
			if (loading == null)
				return;
			foreach (GameObject o in objects)
				o.destroyed = true;
			objects.Clear ();
			waits.Clear ();
			Application.loadedLevelName = loading;
			loading = null;
			build (Application.loadedLevelName);
		}
	}
}
