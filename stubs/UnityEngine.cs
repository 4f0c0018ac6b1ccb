// A plain stand-in for the Unity engine, with only the members that src/ and example/ call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object {
	public string name;
	public bool destroyed;
	/// <summary>
	/// Only sets a flag, unlike Unity, which removes the object; here it stays in every list and
	/// still gets messages.
	/// </summary>
	public static void Destroy (Object obj) => obj.destroyed = true;
}

public class GameObject : Object {
	public string tag;
	public Transform transform;
	List<Component> components = new();

	public GameObject () {
		transform = AddComponent<Transform>();
	}

	public T AddComponent<T> () where T : Component, new() {
		T component = new T { gameObject = this };
		components.Add(component);
		return component;
	}

	public T GetComponent<T> () => components.OfType<T>().FirstOrDefault();

	// Calls the method, private or not, on each component that has it.
	public void SendMessage (string methodName, object value = null) {
		// A method that no component has is skipped silently here, unlike Unity, which by default
		// logs an error.
		foreach(Component c in components){
			MethodInfo m = c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			m?.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { value });
		}
	}
}

public class Component : Object {
	public GameObject gameObject;
	public Transform transform => gameObject.transform;
	public T GetComponent<T> () => gameObject.GetComponent<T>();
}

public class MonoBehaviour : Component {
	// Calls waiting for Time.time to reach their due time; the start calls them.
	public static List<(MonoBehaviour behaviour, string methodName, float due)> invoked = new();
	public void Invoke (string methodName, float time) => invoked.Add((this, methodName, Time.time + time));
}

public class Transform : Component {
	/// <summary>
	/// Setting the parent here keeps localPosition, so the world position moves, unlike Unity,
	/// which keeps the world position.
	/// </summary>
	public Transform parent;
	public Vector3 localPosition;
	Vector3 origin => parent == null ? new Vector3() : parent.position;

	public Vector3 position {
		get => origin + localPosition;
		set => localPosition = value - origin;
	}

	public void Translate (float x, float y, float z) => position += new Vector3(x, y, z);
}

public struct Vector3 {
	public float x, y, z;

	public Vector3 (float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);

	public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
	public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

	public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta) {
		Vector3 d = target - current;
		float f = maxDistanceDelta / MathF.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
		return f >= 1 ? target : current + new Vector3(d.x * f, d.y * f, d.z * f);
	}
}

public static class Mathf {
	public static int RoundToInt (float f) => (int)Math.Round(f);
	public static float Abs (float f) => Math.Abs(f);
}

public static class Time {
	public static float deltaTime, time;
}

public static class Physics {
	public static Vector3 gravity;
}

public static class Screen {
	public static int height = 800;
}

// Answers the mouse's state as the start sets it.
public static class Input {
	public static Vector3 mousePosition;
	public static bool down, held, up;
	public static bool GetMouseButtonDown (int button) => down;
	public static bool GetMouseButton (int button) => held;
	public static bool GetMouseButtonUp (int button) => up;
}

public static class PlayerPrefs {
	static Dictionary<string, int> ints = new();
	public static int GetInt (string key) => ints.GetValueOrDefault(key);
	public static void SetInt (string key, int value) => ints[key] = value;
}

public class Camera : Component {
	public static Camera main;
}

public class Rigidbody : Component {
	public bool detectCollisions = true;
}

public class Collision {
	public GameObject gameObject;
}

public class AudioClip : Object { }

public class Animator : Component {
	public void SetTrigger (string name) => Console.WriteLine("animation " + name);
}

public class AudioSource : Component {
	public void PlayOneShot (AudioClip clip) => Console.WriteLine("sound " + clip.name);
}
