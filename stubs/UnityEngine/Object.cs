// Stand-in for the Unity engine: objects, components and game objects, with their copies and removal.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => o != null;
		public override bool Equals(object o) => ReferenceEquals(this, o);
		public override int GetHashCode() => base.GetHashCode();

		/// <summary>
		/// A component passed here is copied on its own by MemberwiseClone, still tied to the
		/// original's game object and outside the scene; Unity instead copies the component's whole
		/// game object and returns the copy's matching component.
		/// </summary>
		public static Object Instantiate(Object original) => original is GameObject g ? Copy(g) : (Object)original.MemberwiseClone();

		/// <summary>
		/// Anything but a game object makes this cast throw, where Unity also accepts a component
		/// and places the copy of its game object.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var copy = Copy((GameObject)original);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		// Copies the object with its components and children; fields that point at parts of the
		// original point at the copy's parts.
		static GameObject Copy(GameObject original)
		{
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			var copy = original.CopyTree(null, map);
			copy.name += "(Clone)";
			// Only public fields are carried over, arrays as fresh copies and all else by
			// reference; Unity also copies private fields marked SerializeField and gives the copy
			// its own lists and serializable objects.
			foreach (var pair in map)
				if (pair.Key is Component from && !(from is Transform))
					for (var t = from.GetType(); t != typeof(Component); t = t.BaseType)
						foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
							f.SetValue(pair.Value, Remap(f.GetValue(from), map));
			return copy;
		}

		static object Remap(object value, Dictionary<object, object> map)
		{
			if (value is Array a) {
				var b = (Array)a.Clone();
				for (int i = 0; i < b.Length; i++) b.SetValue(Remap(b.GetValue(i), map), i);
				return b;
			}
			return value != null && map.TryGetValue(value, out var copy) ? copy : value;
		}

		public static void Destroy(Object obj)
		{
			if (obj != null) Host.pendingDestroy.Add(obj);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			(target is Component c ? c.gameObject : (GameObject)target).kept = true;
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		internal readonly Type type;
		public RequireComponent(Type requiredComponent) { type = requiredComponent; }
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public sealed class GameObject : Object
	{
		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		internal bool kept;
		public string tag = "Untagged";
		public int layer;
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; }
		public GameObject gameObject => this;

		public GameObject(string name)
		{
			this.name = name;
			transform = (Transform)Attach(new Transform());
			scene.Add(this);
		}

		public bool activeInHierarchy => activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		/// <summary>
		/// Only the flag changes; Unity also sends OnEnable or OnDisable to the object's scripts.
		/// </summary>
		public void SetActive(bool value) { activeSelf = value; }

		/// <summary>
		/// Only an exact name matches; Unity also reads a path with slashes through the hierarchy.
		/// </summary>
		public static GameObject Find(string name) => scene.FirstOrDefault(g => g.name == name && g.activeInHierarchy);

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component AddComponent(Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (!components.Any(r.type.IsInstanceOfType)) AddComponent(r.type);
			// Awake waits for the next Host.Frame, where Unity runs it inside AddComponent on an
			// active object.
			return Attach((Component)Activator.CreateInstance(type));
		}

		Component Attach(Component c)
		{
			c.go = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

		public T GetComponentInChildren<T>() where T : Component =>
			GetComponent<T>() ?? transform.children.Select(c => c.gameObject.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);

		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			bool received = false;
			foreach (var b in components.OfType<MonoBehaviour>().ToList()) {
				var m = Host.Method(b.GetType(), methodName);
				if (m == null) continue;
				Host.Invoke(m, b, m.GetParameters().Length == 0 ? null : new[] { value });
				received = true;
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		internal GameObject CopyTree(Transform parent, Dictionary<object, object> map)
		{
			var copy = new GameObject(name) { tag = tag, layer = layer, activeSelf = activeSelf };
			map[this] = copy;
			map[transform] = copy.transform;
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localRotation = transform.localRotation;
			copy.transform.SetParent(parent);
			foreach (var c in components.Where(c => !(c is Transform)))
				map[c] = copy.Attach((Component)Activator.CreateInstance(c.GetType()));
			foreach (var child in transform.children)
				child.gameObject.CopyTree(copy.transform, map);
			return copy;
		}
	}

	public class Component : Object
	{
		internal GameObject go;
		public GameObject gameObject => go;
		public Transform transform => go.transform;
		public string tag { get => go.tag; set => go.tag = value; }
		public T GetComponent<T>() where T : Component => go.GetComponent<T>();
		public T GetComponentInChildren<T>() where T : Component => go.GetComponentInChildren<T>();
		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) =>
			go.SendMessage(methodName, value, options);
		public Collider collider => GetComponent<Collider>();
		public Renderer renderer => GetComponent<Renderer>();
		public AudioSource audio => GetComponent<AudioSource>();
		public Light light => GetComponent<Light>();
		public Animation animation => GetComponent<Animation>();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		internal readonly List<Coroutine> coroutines = new List<Coroutine>();

		public void StartCoroutine(IEnumerator routine)
		{
			var c = new Coroutine(routine);
			if (c.Step()) coroutines.Add(c);
		}

		public void StartCoroutine(string methodName) =>
			StartCoroutine((IEnumerator)Host.Invoke(Host.Method(GetType(), methodName), this, null));

		public void StopAllCoroutines() { coroutines.Clear(); }
	}

	public sealed class Coroutine
	{
		readonly IEnumerator routine;
		float until;
		int frame;

		internal Coroutine(IEnumerator routine) { this.routine = routine; }

		// Runs to the next yield: null or a number waits a frame, WaitForSeconds waits in scaled time.
		internal bool Step()
		{
			if (!routine.MoveNext()) return false;
			frame = Host.frameCount;
			until = routine.Current is WaitForSeconds w ? Time.time + w.seconds : 0;
			return true;
		}

		internal bool Ready => Host.frameCount > frame && Time.time >= until;
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;

		public Vector3 position {
			get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
			set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
		}

		public Quaternion rotation {
			get => parent == null ? localRotation : parent.rotation * localRotation;
			set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
		}

		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }

		// A new parent keeps the world position and rotation, as in the engine.
		public Transform parent {
			get => parentTransform;
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				SetParent(value);
				position = p;
				rotation = r;
			}
		}

		internal void SetParent(Transform value)
		{
			parentTransform?.children.Remove(this);
			parentTransform = value;
			value?.children.Add(this);
		}

		public Vector3 forward => rotation * Vector3.forward;
		public Vector3 up => rotation * Vector3.up;
		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];
		public void Rotate(Vector3 eulerAngles) { localRotation = localRotation * Quaternion.Euler(eulerAngles); }
		public void LookAt(Vector3 worldPosition) { rotation = Quaternion.LookRotation(worldPosition - position); }
		public Matrix4x4 localToWorldMatrix => Matrix4x4.Rigid(rotation, position);
		public Matrix4x4 worldToLocalMatrix => Matrix4x4.Rigid(Quaternion.Inverse(rotation), Quaternion.Inverse(rotation) * -position);
	}
}
