// Stands in for the Unity engine and player: objects, components, transforms and the frame loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class GameObject {
		public string name;
		public bool activeSelf = true;
		public Transform transform;
		internal List<Component> components = new List<Component>();

		public GameObject(string name) { this.name = name; transform = AddComponent<Transform>(); }
		public void SetActive(bool value) { activeSelf = value; }
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public T AddComponent<T>() where T : Component, new() {
			var component = new T { gameObject = this };
			components.Add(component);
			return component;
		}
	}

	public class Component {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
	}

	public class Transform : Component {
		/// <summary>
		/// This is a plain field: assigning it keeps localPosition and localRotation, whereas
		/// Unity's parent setter keeps the world position and rotation.
		/// </summary>
		public Transform parent;
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;

		public Vector3 position {
			get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
			set => localPosition = parent == null ? value : Inverse(parent.rotation) * (value - parent.position);
		}

		public Quaternion rotation {
			get => parent == null ? localRotation : parent.rotation * localRotation;
			set => localRotation = parent == null ? value : Inverse(parent.rotation) * value;
		}

		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value.x, value.y, value.z); }
		public Vector3 forward => rotation * Vector3.forward;
		static Quaternion Inverse(Quaternion q) => new Quaternion(System.Numerics.Quaternion.Inverse(q.N));
	}

	public class MonoBehaviour : Component {
		public static void print(object message) { Console.WriteLine(message); }
		public void StartCoroutine(string methodName) { Player.Start(this, methodName, (IEnumerator)Player.Call(this, methodName)); }
		public void StopCoroutine(string methodName) { Player.Stop(this, methodName); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { Player.Start(this, methodName, Repeat(methodName, time, repeatRate)); }
		public void CancelInvoke(string methodName) { Player.Stop(this, methodName); }

		IEnumerator Repeat(string methodName, float time, float repeatRate) {
			yield return new WaitForSeconds(time);
			for (;;) {
				Player.Call(this, methodName);
				yield return new WaitForSeconds(repeatRate);
			}
		}
	}

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Player {
		class Routine { public MonoBehaviour owner; public string name; public IEnumerator steps; public float due; }

		static List<GameObject> scene = new List<GameObject>();
		static List<Routine> routines = new List<Routine>();
		static HashSet<Component> started = new HashSet<Component>();
		static float now;

		public static void Load(List<GameObject> objects) {
			scene = objects;
			routines.Clear();
			started.Clear();
			now = 0;
			Camera.main = Active<Camera>().FirstOrDefault();
			// Awake runs once here, at load, and only for behaviours on active objects; an object
			// activated later never gets it, unlike in Unity.
			foreach (var behaviour in Active<MonoBehaviour>())
				Call(behaviour, "Awake");
		}

		public static void Frame(float deltaTime) {
			Time.deltaTime = deltaTime;
			now += deltaTime;
			foreach (var behaviour in Active<MonoBehaviour>()) {
				if (started.Add(behaviour))
					Call(behaviour, "Start");
				Call(behaviour, "Update");
			}
			foreach (var routine in routines.ToList())
				if (routine.due <= now && routines.Contains(routine) && routine.owner.gameObject.activeSelf)
					Step(routine);
			foreach (var behaviour in Active<MonoBehaviour>())
				Call(behaviour, "LateUpdate");
			Input.keyDown = KeyCode.None;
		}

		/// <summary>
		/// Only an object's own activeSelf counts here, not its parents', unlike Unity.
		/// </summary>
		static List<T> Active<T>() => scene.Where(o => o.activeSelf).SelectMany(o => o.components).OfType<T>().ToList();

		internal static object Call(object target, string methodName) =>
			target.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(target, null);

		internal static void Start(MonoBehaviour owner, string name, IEnumerator steps) {
			var routine = new Routine { owner = owner, name = name, steps = steps };
			routines.Add(routine);
			Step(routine);
		}

		internal static void Stop(MonoBehaviour owner, string name) { routines.RemoveAll(r => r.owner == owner && r.name == name); }

		static void Step(Routine routine) {
			if (routine.steps.MoveNext())
				routine.due = now + ((routine.steps.Current as WaitForSeconds)?.seconds ?? 0);
			else
				routines.Remove(routine);
		}
	}

	public static class Time {
		public static float deltaTime;
	}

	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}

	public class HeaderAttribute : Attribute {
		public HeaderAttribute(string header) { }
	}

	public class RangeAttribute : Attribute {
		public RangeAttribute(float min, float max) { }
	}
}
