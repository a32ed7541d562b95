using System;
using UnityEngine;
using UnityEngine.UI;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// builds the objects a test's job reads; the stand-in keeps one scene, so each test starts empty
static class Scene
{
	public static void Fresh()
	{
		Engine.Reset();
		PlayerPrefs.DeleteAll();
		UnityEngine.Random.InitState(7);
	}

	public static GameObject Obj(string name, string tag = "Untagged", GameObject parent = null)
	{
		var go = new GameObject(name) { tag = tag };
		if (parent != null) go.transform.parent = parent.transform;
		return go;
	}

	// inspector fields are set before Awake, as a scene loads them
	public static T Add<T>(this GameObject go, Action<T> fields = null) where T : Component
	{
		bool active = go.activeSelf;
		go.SetActive(false);
		T c = go.AddComponent<T>();
		fields?.Invoke(c);
		go.SetActive(active);
		return c;
	}

	public static Text Text(string name = "text") => Obj(name).AddComponent<Text>();

	public static T Box<T>(this GameObject go, Vector3 size, bool trigger = false) where T : Collider
	{
		T c = go.AddComponent<T>();
		c.isTrigger = trigger;
		if (c is BoxCollider box) box.size = size;
		return c;
	}
}
