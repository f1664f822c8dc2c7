// Stand-in for the Unity engine (UnityEngine), which can't be had here. It is not an engine: it
// holds only what the game's scripts and the other stand-ins use, and Engine.Frame lets a host run
// frames. There is no hierarchy, so position and localPosition are one value.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		static readonly List<Object> pendingDestroy = new List<Object>();

		public virtual string name { get; set; }

		/// <summary>Carried out at the end of the frame, as in the engine.</summary>
		public static void Destroy(Object obj) {
			pendingDestroy.Add(obj);
		}

		internal static void DestroyPending() {
			foreach (Object obj in pendingDestroy) {
				if (obj is Component component) component.gameObject.components.Remove(component);
				if (obj is GameObject gameObject) {
					gameObject.destroyed = true;
					GameObject.all.Remove(gameObject);
				}
			}
			pendingDestroy.Clear();
		}
	}

	public class GameObject : Object {
		internal static readonly List<GameObject> all = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		internal bool destroyed;

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			all.Add(this);
		}

		public Transform transform { get; }

		public T AddComponent<T>() where T : Component, new() {
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : class {
			return components.OfType<T>().FirstOrDefault();
		}

		public T[] GetComponents<T>() where T : class {
			return components.OfType<T>().ToArray();
		}

		public static GameObject Find(string name) {
			return all.FirstOrDefault(gameObject => gameObject.name == name);
		}

		/// <summary>Calls the method of that name, public or not, on each component that has one.</summary>
		public void SendMessage(string methodName) {
			foreach (Component component in components.ToArray()) Engine.Call(component, methodName);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T>() where T : class {
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component {
		internal bool started;
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
	}

	public class Transform : Component {
		public Vector3 position;
		public Vector3 localPosition { get { return position; } set { position = value; } }
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Vector3 eulerAngles;
	}

	public struct Vector2 {
		public float x, y;

		public Vector2(float x, float y) {
			this.x = x;
			this.y = y;
		}

		public static implicit operator Vector3(Vector2 v) {
			return new Vector3(v.x, v.y, 0);
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) {
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b) {
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator *(Vector3 a, float d) {
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}

		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }

		public override string ToString() {
			return $"({x:0.00}, {y:0.00})";
		}
	}

	public struct Color {
		public float r, g, b, a;

		public Color(float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public class RequireComponentAttribute : Attribute {
		public RequireComponentAttribute(Type requiredComponent) {
		}
	}

	public class BoxCollider : Component {
	}

	public class Renderer : Component {
		public int sortingOrder;
	}

	public class ParticleSystem : Component {
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class AudioSource : Behaviour {
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
	}

	/// <summary>An orthographic camera: 100 screen pixels to a world unit, screen (512, 384) at world (0, 0).</summary>
	public class Camera {
		public static Camera main { get; } = new Camera();

		public Vector3 ScreenToWorldPoint(Vector3 position) {
			return new Vector3((position.x - 512) / 100, (position.y - 384) / 100, position.z);
		}
	}

	public static class Input {
		public static Vector3 mousePosition;
	}

	public static class Cursor {
		public static bool visible = true;
	}

	public static class Time {
		public static float deltaTime;
	}

	public static class Application {
		public static int loadedLevel;
		public static string loadedLevelName;

		/// <summary>Ends the current level, every object gone, and records the name.</summary>
		public static void LoadLevel(string name) {
			foreach (GameObject gameObject in GameObject.all) gameObject.destroyed = true;
			GameObject.all.Clear();
			loadedLevelName = name;
		}
	}

	/// <summary>The host's entry: what the engine does each frame.</summary>
	public static class Engine {
		/// <summary>
		/// Sets Time.deltaTime, calls Start once on each behaviour that has not started, then Update on
		/// each enabled one, then carries out the pending Destroy calls.
		/// </summary>
		public static void Frame(float deltaTime) {
			Time.deltaTime = deltaTime;
			foreach (Behaviour behaviour in Behaviours().Where(behaviour => !behaviour.started)) {
				behaviour.started = true;
				Call(behaviour, "Start");
			}
			foreach (Behaviour behaviour in Behaviours()) {
				if (behaviour.started && behaviour.enabled && !behaviour.gameObject.destroyed) Call(behaviour, "Update");
			}
			Object.DestroyPending();
		}

		static Behaviour[] Behaviours() {
			return GameObject.all.SelectMany(gameObject => gameObject.components).OfType<Behaviour>().ToArray();
		}

		internal static void Call(Component component, string methodName) {
			MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			if (method != null) ((Action)Delegate.CreateDelegate(typeof(Action), component, method))();
		}
	}
}
