// Stands in for the Unity engine: game objects, their components and scripts, with only the
// members that the game's scripts, example/ and the tests use.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class GameObject
	{
		public string name;
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();
		bool active = true;

		public GameObject(string name = "GameObject")
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeSelf => active;

		/// <summary>Live: this object and all its parents are active.</summary>
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			if (active == value) return;
			active = value;
			Engine.onActiveChanged?.Invoke(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public T[] GetComponents<T>() => components.OfType<T>().ToArray();

		public T GetComponentInChildren<T>() where T : class
		{
			if (!activeInHierarchy) return null;
			return GetComponent<T>() ?? transform.children.Select(c => c.gameObject.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);
		}

		public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

		/// <summary>Calls the method of that name, private ones too, on each script of the object.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			// Methods that no script has are skipped in silence here, where Unity's default logs
			// an error when no receiver handles the message.
			foreach (var script in components.OfType<MonoBehaviour>().ToList())
				script.Call(methodName, value);
		}
	}

	public class Component
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public T GetComponentInChildren<T>() where T : class => gameObject.GetComponentInChildren<T>();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public static void print(object message) => Debug.Log(message);

		public Coroutine StartCoroutine(string methodName) => StartCoroutine((IEnumerator)Call(methodName, null));

		/// <summary>Runs the routine to its first yield at once; the frame loop resumes it.</summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var coroutine = new Coroutine { owner = this, routine = routine };
			if (coroutine.MoveNext()) Engine.coroutines.Add(coroutine);
			return coroutine;
		}

		internal object Call(string methodName, object value)
		{
			var method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null) return null;
			return method.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
		}
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal int frame;
		internal double until;

		internal bool MoveNext()
		{
			frame = Engine.frame;
			if (!routine.MoveNext()) return false;
			until = routine.Current is WaitForSeconds wait ? Engine.time + wait.seconds : 0;
			return true;
		}

		internal bool AtEndOfFrame => routine.Current is WaitForEndOfFrame;
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class WaitForEndOfFrame { }

	/// <summary>Each object keeps its own world position and angles; a parent only groups its children.</summary>
	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 eulerAngles;
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Transform parent
		{
			get => parentTransform;
			set
			{
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		/// <summary>
		/// Local angles here are a plain difference from the parent's angles. Unity composes
		/// rotations, so the two agree only for turns about a single axis.
		/// </summary>
		public Vector3 localEulerAngles
		{
			get => parent == null ? eulerAngles : eulerAngles - parent.eulerAngles;
			set => eulerAngles = parent == null ? value : value + parent.eulerAngles;
		}

		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];
		public Transform root => parent == null ? this : parent.root;

		public Vector3 forward
		{
			get
			{
				float yaw = eulerAngles.y * Mathf.Deg2Rad, pitch = eulerAngles.x * Mathf.Deg2Rad;
				return new Vector3(MathF.Sin(yaw) * MathF.Cos(pitch), -MathF.Sin(pitch), MathF.Cos(yaw) * MathF.Cos(pitch));
			}
		}

		/// <summary>
		/// Right here ignores the z angle (roll), which Unity's right follows.
		/// </summary>
		public Vector3 right => new Vector3(MathF.Cos(eulerAngles.y * Mathf.Deg2Rad), 0, -MathF.Sin(eulerAngles.y * Mathf.Deg2Rad));

		public void LookAt(Transform target) => LookAt(target.position);

		public void LookAt(Vector3 worldPosition)
		{
			var d = worldPosition - position;
			float yaw = MathF.Atan2(d.x, d.z) / Mathf.Deg2Rad;
			float pitch = -MathF.Atan2(d.y, MathF.Sqrt(d.x * d.x + d.z * d.z)) / Mathf.Deg2Rad;
			eulerAngles = new Vector3((pitch + 360) % 360, (yaw + 360) % 360, 0);
		}

		/// <summary>Moves along the object's own axes.</summary>
		public void Translate(Vector3 translation)
		{
			var up = Vector3.Cross(forward, right);
			position = position + right * translation.x + up * translation.y + forward * translation.z;
		}
	}
}
