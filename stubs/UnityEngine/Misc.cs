// Stand-in for the Unity engine: rendering, camera and screen, sound, animator, PlayerPrefs, input,
// application and scenes, UI and the ad service. Nothing is drawn or heard.
using System;
using System.Collections.Generic;
using UnityEngine.UI;

namespace UnityEngine
{
	public class Texture : Object { }

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { }
	}

	public class Material : Object
	{
		public Texture mainTexture { get; set; }
	}

	public class Renderer : Component
	{
		public Material[] sharedMaterials { get; set; } = new Material[0];
		[NonSerialized] bool ownMaterials;

		// this renderer's own materials, made from the shared ones on first use
		public Material[] materials
		{
			get
			{
				if (!ownMaterials)
				{
					sharedMaterials = Array.ConvertAll(sharedMaterials, m => new Material { name = m?.name, mainTexture = m?.mainTexture });
					if (sharedMaterials.Length == 0) sharedMaterials = new[] { new Material() };
					ownMaterials = true;
				}
				return sharedMaterials;
			}
		}
		public Material material => materials[0];
	}

	public class MeshRenderer : Renderer { }

	public class SkinnedMeshRenderer : Renderer { }

	public class Camera : Behaviour
	{
		// straight ahead of the camera from the touched point, one world unit a pixel from the screen's centre
		public Ray ScreenPointToRay(Vector3 position)
			=> new Ray(transform.TransformPoint(new Vector3(position.x - Screen.width / 2f, position.y - Screen.height / 2f, 0)), transform.forward);
	}

	public static class Screen
	{
		public static int width { get; private set; } = 1280;
		public static int height { get; private set; } = 720;
		public static void SetResolution(int width, int height, bool fullscreen)
		{
			// The new size applies at once here; in Unity the switch happens when the current
			// frame is finished.
			Screen.width = width;
			Screen.height = height;
		}
	}

	public class AudioClip : Object
	{
		public float length { get; private set; }
		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
			=> new AudioClip { name = name, length = (float)lengthSamples / frequency };
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }
		public float pitch { get; set; } = 1f;
		public void Play() { }
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
	}

	public class Animator : Behaviour
	{
		[NonSerialized] readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		[NonSerialized] readonly Dictionary<string, float> floats = new Dictionary<string, float>();
		public void SetInteger(string name, int value) => ints[name] = value;
		public int GetInteger(string name) => ints.GetValueOrDefault(name);
		public void SetFloat(string name, float value) => floats[name] = value;
		public float GetFloat(string name) => floats.GetValueOrDefault(name);
	}

	public struct AnimatorStateInfo { }

	// in memory; 0 for a missing key
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt(string key) => ints.GetValueOrDefault(key);
		public static int GetInt(string key, int defaultValue) => ints.GetValueOrDefault(key, defaultValue);
		public static void SetInt(string key, int value) => ints[key] = value;
		public static void DeleteAll() => ints.Clear();
	}

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	/// <summary>
	/// Only two phases exist here; Unity also has Moved, Ended and Canceled.
	/// </summary>
	public enum TouchPhase { Began, Stationary }

	public enum KeyCode { A, D, R, S, W }

	// what the host holds down for the frames it runs, as a device would
	public static class Input
	{
		public static Touch[] touches { get; set; } = new Touch[0];
		static Vector2[] held = new Vector2[0];
		// each frame: a finger where one was the frame before has stayed, any other has just begun
		internal static void NextFrame()
		{
			for (int i = 0; i < touches.Length; i++)
				touches[i].phase = Array.IndexOf(held, touches[i].position) >= 0 ? TouchPhase.Stationary : TouchPhase.Began;
			held = Array.ConvertAll(touches, t => t.position);
		}
		public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		public static readonly HashSet<string> buttons = new HashSet<string>();
		public static bool GetKey(KeyCode key) => keys.Contains(key);
		/// <summary>
		/// An unknown button name gives false here; Unity throws for a button that is not set up in
		/// the input settings.
		/// </summary>
		public static bool GetButton(string buttonName) => buttons.Contains(buttonName);
	}

	public static class Application
	{
		// ends the host's loop
		public static void Quit() => Engine.quit = true;
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public int buildIndex { get; internal set; }
	}

	// the scenes are assets that don't exist here: loading one makes it the active scene
	public static class SceneManager
	{
		static Scene active;
		public static void LoadScene(int sceneBuildIndex) => active = new Scene { buildIndex = sceneBuildIndex };
		public static Scene GetActiveScene() => active;
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text { get; set; }
		public Color color { get; set; }
	}

	public class Image : Behaviour { }

	public class ScrollRect : Behaviour
	{
		public RectTransform content { get; set; }
	}
}

namespace UnityEngine.EventSystems
{
	public class EventSystem : Behaviour { }
}

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback { get; set; }
	}

	// the ad service's stand-in: always ready; the video "plays" at once and reports result
	public static class Advertisement
	{
		public static ShowResult result = ShowResult.Finished;
		public static bool IsReady(string placementId) => true;
		public static void Show(string placementId, ShowOptions options) => options.resultCallback?.Invoke(result);
	}
}
