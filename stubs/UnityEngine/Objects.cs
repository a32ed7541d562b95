// Stand-in for the Unity engine: objects, game objects, components, transforms and Unity's null.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		[NonSerialized] internal bool destroyed;
		string objectName;
		public virtual string name { get => objectName; set => objectName = value; }

		// Unity's null: a destroyed object compares equal to null and tests false
		static bool IsNull(Object o) => ReferenceEquals(o, null) || o.destroyed;
		public static bool operator ==(Object a, Object b) => IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => !IsNull(o);
		public override bool Equals(object o) => o is Object u ? this == u : o == null && IsNull(this);
		public override int GetHashCode() => base.GetHashCode();

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
			=> (T)Engine.Instantiate(original, position, rotation);
		public static void Destroy(Object obj) => Destroy(obj, 0f);
		public static void Destroy(Object obj, float t)
		{
			if (!IsNull(obj)) Engine.Destroy(obj, t);
		}
	}

	public class GameObject : Object
	{
		[NonSerialized] internal readonly List<Component> components = new List<Component>();
		[NonSerialized] internal bool asset;
		[NonSerialized] internal bool selfActive = true;
		/// <summary>
		/// Any string can be set here, whereas Unity throws when the tag is not defined in the
		/// project's tag list.
		/// </summary>
		public string tag { get; set; } = "Untagged";
		public Transform transform { get; }

		public GameObject(string name) : this(name, new Type[0]) { }
		public GameObject(string name, params Type[] components)
			: this(name, Array.IndexOf(components, typeof(RectTransform)) >= 0 ? new RectTransform() : new Transform())
		{
			foreach (Type t in components)
				if (t != typeof(RectTransform)) AddComponent(t);
		}
		internal GameObject(string name, Transform t)
		{
			this.name = name;
			transform = t;
			Attach(t);
			Engine.objects.Add(this);
		}

		internal void Attach(Component c)
		{
			c.go = this;
			components.Add(c);
			Engine.Register(c);
		}

		public bool activeSelf => selfActive;
		public bool activeInHierarchy => selfActive && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		[Obsolete] public bool active { get => activeInHierarchy; set => SetActive(value); }
		// a prefab: an asset outside the scene
		internal bool isAsset => transform.root.gameObject.asset;

		public void SetActive(bool value)
		{
			selfActive = value;
			if (value && activeInHierarchy && !isAsset) Engine.AwakeHierarchy(this);
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type, true);
			Attach(c);
			if (activeInHierarchy && !isAsset) Engine.AwakeHierarchy(this);
			return c;
		}

		public Component GetComponent(Type type) => components.Find(c => type.IsInstanceOfType(c) && !c.destroyed);
		public T GetComponent<T>()
		{
			foreach (Component c in components)
				if (c is T t && !c.destroyed) return t;
			return default;
		}

		// by name, or by a path "root/child/child"; active objects of the scene only
		public static GameObject Find(string name)
		{
			string[] path = name.Split('/');
			foreach (GameObject g in Engine.objects)
			{
				if (g.destroyed || g.name != path[path.Length - 1] || !g.activeInHierarchy || g.isAsset) continue;
				Transform t = g.transform;
				int i = path.Length - 2;
				for (; i >= 0 && t.parent != null && t.parent.name == path[i]; i--) t = t.parent;
				if (i < 0) return g;
			}
			return null;
		}

		/// <summary>
		/// An undefined tag gives an empty array in this stub, unlike Unity, which throws a
		/// UnityException.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag)
			=> Engine.objects.FindAll(g => !g.destroyed && g.tag == tag && g.activeInHierarchy && !g.isAsset).ToArray();
	}

	public class Component : Object
	{
		[NonSerialized] internal GameObject go;
		public GameObject gameObject => go;
		public Transform transform => go.transform;
		public string tag => go.tag;
		public override string name { get => go.name; set => go.name = value; }
		public T GetComponent<T>() => go.GetComponent<T>();
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal bool awoken, started;

		public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
		public void StopCoroutine(Coroutine routine)
		{
			if (routine != null) routine.stopped = true;
		}
		// stops only a coroutine started with this same enumerator
		public void StopCoroutine(IEnumerator routine) => Engine.coroutines.ForEach(c => { if (c.routine == routine) c.stopped = true; });
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal bool stopped;
		internal float wakeTime;
		internal int wakeFrame;
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Transform : Component, IEnumerable
	{
		[NonSerialized] Transform parentTransform;
		[NonSerialized] internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition { get; set; }
		public Quaternion localRotation { get; set; } = Quaternion.identity;
		public Vector3 localScale { get; set; } = Vector3.one;

		// set or cleared, the world position stays
		public Transform parent
		{
			get => parentTransform;
			set
			{
				Vector3 p = position, s = lossyScale;
				Quaternion r = rotation;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = p;
				rotation = r;
				localScale = value == null ? s : Divide(s, value.lossyScale);
				if (gameObject.activeInHierarchy && !gameObject.isAsset) Engine.AwakeHierarchy(gameObject);
			}
		}
		internal void AddChild(Transform child)
		{
			child.parentTransform = this;
			children.Add(child);
		}
		public Transform root => parentTransform == null ? this : parentTransform.root;
		public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();

		public Vector3 position
		{
			get => parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition);
			set => localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint(value);
		}
		public Quaternion rotation
		{
			get => parentTransform == null ? localRotation : parentTransform.rotation * localRotation;
			set => localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value;
		}
		public Vector3 lossyScale => parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale);
		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
		public Vector3 localEulerAngles { get => localRotation.eulerAngles; set => localRotation = Quaternion.Euler(value); }
		public Vector3 forward => rotation * Vector3.forward;

		public Vector3 TransformPoint(Vector3 p) => position + rotation * Vector3.Scale(lossyScale, p);
		public Vector3 InverseTransformPoint(Vector3 p) => Divide(Quaternion.Inverse(rotation) * (p - position), lossyScale);
		static Vector3 Divide(Vector3 a, Vector3 b) => new Vector3(a.x / b.x, a.y / b.y, a.z / b.z);

		// in local space
		public void Translate(Vector3 translation) => position += rotation * translation;
		public void Rotate(float x, float y, float z) => localRotation = localRotation * Quaternion.Euler(x, y, z);
	}

	public class RectTransform : Transform
	{
		public Vector2 sizeDelta { get; set; }
		/// <summary>
		/// This stub takes rect from sizeDelta alone, centred on the origin. In Unity, rect also
		/// depends on pivot and anchors, and matches this only for a centred pivot with the anchors
		/// together.
		/// </summary>
		public Rect rect => new Rect(-sizeDelta.x / 2, -sizeDelta.y / 2, sizeDelta.x, sizeDelta.y);
	}
}
