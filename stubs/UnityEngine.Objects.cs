// Stand-in for the Unity engine (namespace UnityEngine): objects, components, scripts and the frame
// that the host runs, only the members that src/ and the example call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;
		internal bool destroyed;

		public static implicit operator bool(Object o) { return o != null && !o.destroyed; }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			var copy = Copy(original as GameObject ?? ((Component)original).gameObject, null);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			// Passing any component returns the copy's Transform, where Unity returns a component
			// of the original's type.
			return original is Component ? copy.transform : copy;
		}

		static GameObject Copy(GameObject original, Transform parent) {
			var copy = new GameObject(original.name) { tag = original.tag };
			copy.transform.rotation = original.transform.rotation;
			copy.transform.parent = parent;
			copy.transform.localPosition = original.transform.localPosition;
			foreach (var component in original.components.Where(c => !(c is Transform))) {
				var clone = (Component)component.MemberwiseClone();
				clone.gameObject = copy;
				copy.components.Add(clone);
			}
			foreach (var child in original.transform.children)
				Copy(child.gameObject, copy.transform);
			return copy;
		}

		public static void Destroy(Object obj) { Destroy(obj, 0); }

		/// <summary>
		/// Only GameObjects can be destroyed here, and a component fails the cast, while Unity's
		/// Destroy also removes a single component.
		/// </summary>
		public static void Destroy(Object obj, float t) { Engine.destroys.Add(((GameObject)obj, Time.time + t)); }
	}

	public class GameObject : Object {
		public static List<GameObject> scene = new List<GameObject>();
		public string tag = "Untagged";
		public Transform transform;
		public List<Component> components = new List<Component>();

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			scene.Add(this);
		}

		public T AddComponent<T>() where T : Component, new() {
			var component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }

		public static GameObject FindWithTag(string tag) { return scene.Find(g => g.tag == tag); }
	}

	public class Component : Object {
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }
		public Animation animation { get { return gameObject.GetComponent<Animation>(); } }
		public Rigidbody rigidbody { get { return gameObject.GetComponent<Rigidbody>(); } }
		public AudioSource audio { get { return gameObject.GetComponent<AudioSource>(); } }
		public Renderer renderer { get { return gameObject.GetComponent<Renderer>(); } }
	}

	public class Transform : Component {
		public Vector3 localPosition;
		public Quaternion rotation = Quaternion.identity;
		public List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Transform parent {
			get { return parentTransform; }
			set { parentTransform = value; value?.children.Add(this); }
		}

		public Vector3 position {
			// World position adds only the parent's position and ignores parent rotation and
			// scale, which Unity applies.
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 up { get { return rotation * Vector3.up; } }

		public void Translate(Vector3 translation) { position += rotation * translation; }

		public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z)); }

		public void RotateAround(Vector3 axis, float angle) { rotation = Quaternion.AngleAxis(angle, axis) * rotation; }
	}

	public class MonoBehaviour : Component {
		internal bool started;

		public static void print(object message) { Debug.Log(message); }

		public void Invoke(string methodName, float time) { Engine.invokes.Add((this, methodName, Time.time + time)); }

		internal void Call(string method, params object[] args) {
			try {
				GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);
			} catch (TargetInvocationException e) {
				Debug.Log(e.InnerException.GetType().Name + " in " + GetType().Name + "." + method + ": " + e.InnerException.Message);
			}
		}
	}

	public static class Time {
		public static float deltaTime, time, timeScale = 1;
	}

	public static class Engine {
		internal static List<(MonoBehaviour script, string method, float time)> invokes = new List<(MonoBehaviour, string, float)>();
		internal static List<(GameObject obj, float time)> destroys = new List<(GameObject, float)>();

		public static void Frame(float seconds) {
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			// Physics steps once per frame with the frame's deltaTime, where Unity steps on a
			// fixed timestep.
			if (Time.deltaTime > 0)
				Physics.Step();
			foreach (var script in Scripts().Where(s => !s.started)) {
				script.started = true;
				script.Call("Start");
			}
			Each("Update");
			foreach (var due in invokes.Where(i => i.time <= Time.time).ToList()) {
				invokes.Remove(due);
				due.script.Call(due.method);
			}
			Each("LateUpdate");
			GUI.drawn.Clear();
			Each("OnGUI");
			foreach (var due in destroys.Where(d => d.time <= Time.time).ToList()) {
				destroys.Remove(due);
				Remove(due.obj);
			}
			Input.space = false;
			Input.touches = new Touch[0];
		}

		static List<MonoBehaviour> Scripts() { return GameObject.scene.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList(); }

		static void Each(string method) {
			foreach (var script in Scripts().Where(s => s.started))
				script.Call(method);
		}

		static void Remove(GameObject obj) {
			obj.destroyed = true;
			obj.components.ForEach(c => c.destroyed = true);
			GameObject.scene.Remove(obj);
			obj.transform.children.ForEach(c => Remove(c.gameObject));
		}
	}
}
