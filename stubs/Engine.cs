// Stands in for the Unity engine, which hosts the game's scripts and can't run here: only the members
// that the scripts and the host's side call, doing what Unity does with them. Host.cs runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		// The object goes after t seconds of scaled game time, at the end of a frame.
		public static void Destroy (GameObject obj, float t = 0)
		{
			Host.Run (obj, Later (t, obj.Remove));
		}

		static IEnumerator Later (float t, Action action)
		{
			yield return new WaitForSeconds (t);
			action ();
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		public bool activeSelf { get; private set; } = true;
		internal List<Component> components = new List<Component> ();
		internal bool destroyed;

		public GameObject (string name)
		{
			this.name = name;
			components.Add (transform = new Transform { gameObject = this });
			Host.objects.Add (this);
		}

		public GameObject gameObject { get { return this; } }

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public static GameObject Find (string name)
		{
			return Host.objects.Find (o => o.name == name && o.activeInHierarchy);
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add (component);
			if (activeInHierarchy)
				Host.Send (component, "OnEnable");
			return component;
		}

		public T GetComponent<T> ()
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		public void SetActive (bool value)
		{
			bool was = activeInHierarchy;
			activeSelf = value;
			if (!was && activeInHierarchy)
				Enable ();
		}

		void Enable ()
		{
			Host.SendAll (this, "OnEnable");
			foreach (Transform child in transform.children.ToArray ())
				if (child.gameObject.activeSelf)
					child.gameObject.Enable ();
		}

		internal void Remove ()
		{
			destroyed = true;
			Host.objects.Remove (this);
			transform.SetParent (null);
			foreach (Transform child in transform.children.ToArray ())
				child.gameObject.Remove ();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		internal bool started;

		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T> ()
		{
			return gameObject.GetComponent<T> ();
		}
	}

	public class MonoBehaviour : Component
	{
		public static void print (object message)
		{
			Debug.Log (message);
		}

		// Runs to the first yield at once; the rest runs as Host.Frame reaches each wait's end.
		public void StartCoroutine (IEnumerator routine)
		{
			Host.Run (gameObject, routine);
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Transform parent { get; private set; }
		internal List<Transform> children = new List<Transform> ();

		public void SetParent (Transform value)
		{
			parent?.children.Remove (this);
			parent = value;
			value?.children.Add (this);
		}

		public Transform GetChild (int index)
		{
			return children [index];
		}

		// A direct child by name, active or not.
		public Transform Find (string childName)
		{
			return children.Find (c => c.gameObject.name == childName);
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public class Collider : Component { }
	public class Material : Object { }
	public class Sprite : Object { }
	public class Renderer : Component { public Material material; }
	public class MeshRenderer : Renderer { }
	public class TrailRenderer : Renderer { }
	public class SpriteRenderer : Renderer { public Sprite sprite; }

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	// Waits in real time, whatever the time scale.
	public class WaitForSecondsRealtime : WaitForSeconds
	{
		public WaitForSecondsRealtime (float seconds) : base (seconds) { }
	}

	public enum KeyCode { Escape }
	public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}
	}

	public static class Time { public static float timeScale = 1; }
	public static class AudioListener { public static float volume = 1; }

	public static class Input
	{
		public static bool GetKeyDown (KeyCode key)
		{
			return Host.key == key;
		}
	}

	public static class Application
	{
		public static string loadedLevelName;
		public static NetworkReachability internetReachability = NetworkInterface.GetIsNetworkAvailable ()
			? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;

		// The index is the place in the build's scene list, Host.scenes.
		public static void LoadLevel (int index)
		{
			SceneManagement.SceneManager.LoadScene (Host.scenes [index]);
		}

		public static void OpenURL (string url)
		{
			Debug.Log ("OpenURL " + url);
		}

		public static void Quit ()
		{
			Debug.Log ("Application.Quit");
			Host.quit = true;
		}
	}

	// Keeps its keys in a file beside the program, written on Save, so they last across runs.
	public static class PlayerPrefs
	{
		public static readonly string file = Path.Combine (AppContext.BaseDirectory, "PlayerPrefs.txt");
		static Dictionary<string, int> keys = File.Exists (file)
			? File.ReadAllLines (file).Select (l => l.Split ('\t')).ToDictionary (p => p [0], p => int.Parse (p [1]))
			: new Dictionary<string, int> ();

		public static int GetInt (string key)
		{
			return keys.TryGetValue (key, out int value) ? value : 0;
		}

		public static void SetInt (string key, int value)
		{
			keys [key] = value;
		}

		public static bool HasKey (string key)
		{
			return keys.ContainsKey (key);
		}

		public static void Save ()
		{
			File.WriteAllLines (file, keys.Select (k => k.Key + "\t" + k.Value));
		}

		public static void DeleteAll ()
		{
			keys.Clear ();
		}
	}

	public static class Resources
	{
		// A Material named after a placeholder file under Resources/ beside the program, else null.
		public static Object Load (string path)
		{
			string dir = Path.Combine (AppContext.BaseDirectory, "Resources", Path.GetDirectoryName (path));
			string name = Path.GetFileName (path);
			return Directory.Exists (dir) && Directory.GetFiles (dir, name + ".*").Length > 0 ? new Material { name = name } : null;
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		// As in Unity, the scene changes at the next frame boundary, not in the middle of a frame.
		public static void LoadScene (string sceneName)
		{
			Host.loading = sceneName;
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Component { public string text; }

	public class Image : Component
	{
		public Sprite sprite;
		public float fillAmount = 1;
	}
}
