// Stand-in for the Unity engine: the host's entry (Engine), the scene, the frame loop, messages,
// coroutines, Instantiate and Destroy, and the trigger contacts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>
		/// Here each frame advances game time by a fixed 1/30 s, whereas Unity's Time.deltaTime
		/// follows the real frame time.
		/// </summary>
		public const float deltaTime = 1f / 30f;
		public static float time { get; private set; }
		public static int frameCount { get; private set; }
		internal static bool quit;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static readonly List<Collider> colliders = new List<Collider>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<(Object obj, float at)> destroys = new List<(Object, float)>();
		static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();
		static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

		// an empty scene, game time 0
		public static void Reset()
		{
			objects.Clear(); behaviours.Clear(); colliders.Clear(); coroutines.Clear(); destroys.Clear(); contacts.Clear();
			time = 0; frameCount = 0; quit = false;
			Input.touches = new Touch[0];
			Input.NextFrame();
		}

		// marks an object with its children as a prefab: an asset outside the scene
		public static GameObject Prefab(GameObject go)
		{
			go.asset = true;
			return go;
		}

		// runs frames for that much game time, or until Application.Quit
		public static void Run(float seconds)
		{
			float end = time + seconds - deltaTime / 2;
			while (time < end && !quit) Frame();
		}

		public static void Frame()
		{
			time = ++frameCount * deltaTime;
			Input.NextFrame();
			behaviours.RemoveAll(b => b.destroyed);
			colliders.RemoveAll(c => c.destroyed);
			objects.RemoveAll(g => g.destroyed);

			MonoBehaviour[] live = behaviours.ToArray();
			foreach (MonoBehaviour b in live)
				if (!b.started && Live(b)) { b.started = true; Send(b, "Start"); }
			foreach (MonoBehaviour b in live)
				if (b.started && Live(b)) Send(b, "Update");

			foreach (Coroutine c in coroutines.ToArray())
				if (!c.stopped && !c.owner.destroyed && frameCount >= c.wakeFrame && time >= c.wakeTime - 1e-4f) Step(c);
			coroutines.RemoveAll(c => c.stopped || c.owner.destroyed);

			Contacts();

			var due = destroys.FindAll(d => time >= d.at - 1e-4f);
			destroys.RemoveAll(d => time >= d.at - 1e-4f);
			due.ForEach(d => DestroyNow(d.obj));
		}

		static bool Live(MonoBehaviour b) => !b.destroyed && b.awoken && b.enabled && b.gameObject.activeInHierarchy && !b.gameObject.isAsset;
		internal static bool Live(Collider c) => !c.destroyed && c.enabled && c.gameObject.activeInHierarchy && !c.gameObject.isAsset;
		internal static List<Collider> LiveColliders() => colliders.FindAll(Live);

		internal static void Register(Component c)
		{
			if (c is MonoBehaviour b) behaviours.Add(b);
			if (c is Collider col) colliders.Add(col);
		}

		// a message, found by name whatever its access; an exception is printed and the game goes on
		internal static void Send(MonoBehaviour b, string message, params object[] args)
		{
			Type type = b.GetType();
			if (!messages.TryGetValue((type, message), out MethodInfo method))
			{
				for (Type t = type; t != null && method == null; t = t.BaseType)
					method = Array.Find(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly),
						m => m.Name == message && m.GetParameters().Length == args.Length);
				messages[(type, message)] = method;
			}
			if (method == null) return;
			// A Start or other message that returns IEnumerator is only invoked here and its
			// iterator is discarded, so its body never runs. Unity runs such a Start as a
			// coroutine.
			try { method.Invoke(b, args); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
		}

		internal static void AwakeHierarchy(GameObject go)
		{
			if (!go.activeInHierarchy) return;
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour b && !b.awoken && !b.destroyed) { b.awoken = true; Send(b, "Awake"); }
			foreach (Transform child in go.transform.children.ToArray()) AwakeHierarchy(child.gameObject);
		}

		// runs to the first yield; WaitForSeconds resumes after that much game time, anything else next frame
		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			var c = new Coroutine { owner = owner, routine = routine };
			coroutines.Add(c);
			Step(c);
			return c;
		}

		static void Step(Coroutine c)
		{
			bool more;
			try { more = c.routine.MoveNext(); }
			catch (Exception e) { Debug.LogException(e); more = false; }
			if (!more) { c.stopped = true; return; }
			c.wakeFrame = frameCount + 1;
			c.wakeTime = c.routine.Current is WaitForSeconds w ? time + w.seconds : 0;
		}

		internal static void Destroy(Object obj, float t) => destroys.Add((obj, time + t));

		static void DestroyNow(Object obj)
		{
			// Destroying a Transform is silently ignored here; Unity also refuses it, but logs an
			// error.
			if (obj.destroyed || obj is Transform) return;
			obj.destroyed = true;
			if (obj is Component c) { c.gameObject.components.Remove(c); return; }
			var go = (GameObject)obj;
			foreach (Component part in go.components) part.destroyed = true;
			foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
			go.transform.parent?.children.Remove(go.transform);
		}

		// copies the whole hierarchy with its components; references inside it point at the copies
		internal static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object>();
			GameObject copy = Clone(source, map);
			foreach (var pair in map)
				if (pair.Key is Component from) CopyFields(from, pair.Value, map);
			copy.transform.localPosition = position;
			copy.transform.localRotation = rotation;
			AwakeHierarchy(copy);
			return map[original];
		}

		static GameObject Clone(GameObject source, Dictionary<Object, Object> map)
		{
			var copy = new GameObject(source.name, (Transform)Activator.CreateInstance(source.transform.GetType(), true))
				{ tag = source.tag, selfActive = source.selfActive };
			map[source] = copy;
			map[source.transform] = copy.transform;
			foreach (Component c in source.components)
				if (c != source.transform && !c.destroyed)
				{
					var n = (Component)Activator.CreateInstance(c.GetType(), true);
					copy.Attach(n);
					map[c] = n;
				}
			foreach (Transform child in source.transform.children)
				copy.transform.AddChild(Clone(child.gameObject, map).transform);
			return copy;
		}

		static void CopyFields(object from, object to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); t != typeof(Object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.IsDefined(typeof(NonSerializedAttribute), false) && !f.IsInitOnly && !typeof(Coroutine).IsAssignableFrom(f.FieldType))
						f.SetValue(to, Remap(f.GetValue(from), map));
		}

		// arrays and lists are copied, not shared
		static object Remap(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o) return map.TryGetValue(o, out Object copy) ? copy : o;
			if (value is Array a)
			{
				Array n = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) n.SetValue(Remap(a.GetValue(i), map), i);
				return n;
			}
			if (value is IList list && value.GetType().IsGenericType)
			{
				var n = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in list) n.Add(Remap(item, map));
				return n;
			}
			return value;
		}

		// OnTriggerEnter to the scripts of both objects when two colliders start to overlap and one is a trigger
		static void Contacts()
		{
			List<Collider> live = LiveColliders();
			var bounds = new Dictionary<Collider, (Vector3 min, Vector3 max)>();
			foreach (Collider c in live) bounds[c] = c.Bounds();
			var now = new HashSet<(Collider, Collider)>();
			var entered = new List<(Collider, Collider)>();
			foreach (Collider a in live)
			{
				if (!a.isTrigger) continue;
				var ba = bounds[a];
				foreach (Collider b in live)
				{
					if (b == a || b.gameObject == a.gameObject || (b.isTrigger && b.id < a.id)) continue;
					var bb = bounds[b];
					// Overlap is tested only on axis-aligned bounds, and neither collider needs a
					// Rigidbody. Unity sends trigger messages only when one of the pair has a
					// Rigidbody. OnTriggerStay and OnTriggerExit are never sent here.
					if (ba.min.x < bb.max.x && bb.min.x < ba.max.x && ba.min.y < bb.max.y && bb.min.y < ba.max.y && ba.min.z < bb.max.z && bb.min.z < ba.max.z)
					{
						now.Add((a, b));
						if (!contacts.Contains((a, b))) entered.Add((a, b));
					}
				}
			}
			contacts = now;
			foreach (var (a, b) in entered)
			{
				TriggerEnter(a.gameObject, b);
				TriggerEnter(b.gameObject, a);
			}
		}

		static void TriggerEnter(GameObject go, Collider other)
		{
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour b && b.awoken && !b.destroyed) Send(b, "OnTriggerEnter", other);
		}
	}
}
