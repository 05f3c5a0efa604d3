// Stand-in for the Unity engine: the members src/ calls, and Engine, a frame loop in its place.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public struct Vector3 {
	public float x, y, z;
	public Vector3 (float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);
	public static Vector3 operator * (Vector3 v, float f) => new Vector3 (v.x * f, v.y * f, v.z * f);
	public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
	public override string ToString () => FormattableString.Invariant ($"({x:0.##}, {y:0.##}, {z:0.##})");
}

public struct Quaternion { public float x, y, z, w; }

public class Object {
	public static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation) {
		var copy = new GameObject (original.tag);
		foreach (var c in original.parts.Skip (1)) copy.Add ((Component) c.MemberwiseClone ());
		copy.transform.position = position;
		copy.transform.rotation = rotation;
		return copy;
	}
	/// <summary>
	/// Removal is immediate here, whereas Unity destroys at the end of the frame.
	/// </summary>
	public static void Destroy (GameObject obj) => Engine.objects.Remove (obj);
}

public class GameObject : Object {
	public string tag;
	public Transform transform;
	public List<Component> parts = new ();
	/// <summary>
	/// The tag defaults to an empty string here, where Unity uses "Untagged".
	/// </summary>
	public GameObject (string tag = "") {
		this.tag = tag;
		transform = AddComponent<Transform> ();
		Engine.objects.Add (this);
	}
	public T AddComponent<T> () where T : Component, new () => (T) Add (new T ());
	public T GetComponent<T> () => parts.OfType<T> ().FirstOrDefault ();
	public Component Add (Component c) {
		c.gameObject = this;
		parts.Add (c);
		return c;
	}
}

public class Component : Object {
	public GameObject gameObject;
	public Transform transform => gameObject.transform;
	public string tag => gameObject.tag;
	public T GetComponent<T> () => gameObject.GetComponent<T> ();
}

public class Transform : Component {
	public Vector3 position;
	public Quaternion rotation;
}

public class MeshRenderer : Component { public bool enabled = true; }

public class Rigidbody : Component {
	public Vector3 velocity;
	public bool useGravity = true;
	public void AddForce (Vector3 force) => velocity += force * Engine.step;
}

public class Collision { public Transform transform; }

public class MonoBehaviour : Component {
	public void Invoke (string method, float time) => InvokeRepeating (method, time, 0);
	public void InvokeRepeating (string method, float time, float rate) =>
		Engine.timers.Add ((Engine.time + (decimal) time, () => {
			if (rate > 0) InvokeRepeating (method, rate, rate);
			Call (method);
		}));
	public static void print (object message) => Console.WriteLine (message);
	public void Call (string name, params object[] args) =>
		GetType ().GetMethod (name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke (this, args);
}

public static class Input {
	public static Dictionary<string, float> axes = new ();
	public static HashSet<string> down = new ();
	public static float GetAxis (string name) => axes.GetValueOrDefault (name);
	public static bool GetButtonDown (string name) => down.Contains (name);
}

public static class Application {
	public static int loadedLevel;
	public static void LoadLevel (int index) => LoadLevel (Engine.scenes[index]);
	public static void LoadLevel (string name) => Engine.next = name;
	/// <summary>
	/// Only sets a flag that Engine.Run checks, instead of closing the player as Unity does.
	/// </summary>
	public static void Quit () => Engine.quit = true;
}

public static class Engine {
	public const float step = 0.02f;
	public static string[] scenes;
	public static Action<string> build;
	public static bool quit;
	public static List<GameObject> objects = new ();
	public static string next;
	public static decimal time;
	public static List<(decimal due, Action fire)> timers = new ();
	static HashSet<MonoBehaviour> started = new ();

	public static void Load (string name) {
		objects.Clear ();
		timers.Clear ();
		started.Clear ();
		next = null;
		Application.loadedLevel = Array.IndexOf (scenes, name);
		build (name);
	}

	public static void Step () {
		var parts = objects.SelectMany (o => o.parts).ToList ();
		var scripts = parts.OfType<MonoBehaviour> ().ToList ();
		foreach (var s in scripts)
			if (started.Add (s)) s.Call ("Start");
		scripts.ForEach (s => s.Call ("FixedUpdate"));
		foreach (var r in parts.OfType<Rigidbody> ()) r.transform.position += r.velocity * step;
		scripts.ForEach (s => s.Call ("Update"));
		Input.down.Clear ();
		time += (decimal) step;
		foreach (var t in timers.FindAll (t => t.due <= time)) {
			timers.Remove (t);
			t.fire ();
		}
		if (next != null) Load (next);
	}

	public static void Run (float seconds) {
		for (var end = time + (decimal) seconds; time < end && !quit;) Step ();
	}

	public static void Touch (GameObject obj, string tag, bool enter = true) {
		var col = new Collision { transform = new GameObject (tag).transform };
		foreach (var s in obj.parts.OfType<MonoBehaviour> ())
			s.Call (enter ? "OnCollisionEnter" : "OnCollisionExit", col);
	}
}
