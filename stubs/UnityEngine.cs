// Stand-in for the Unity engine, which is not rebuilt here: only the UnityEngine members that the
// game's scripts call, and what a host needs to feed them input and read what they did. Drawing,
// sound and scene loading are printed, not rendered, played or loaded.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static Object Instantiate (Object original)
		{
			// The cast means only a GameObject can be copied here, whereas Unity's Instantiate
			// copies any Object.
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject (source.name + "(Clone)");
			foreach (Component component in source.components) {
				Component clone = (Component)component.MemberwiseClone ();
				clone.gameObject = copy;
				copy.components.Add (clone);
			}
			Console.WriteLine ("Instantiate " + copy.name);
			return copy;
		}

		public static Object FindObjectOfType (Type type)
		{
			foreach (GameObject gameObject in GameObject.live)
				foreach (Component component in gameObject.components)
					if (type.IsInstanceOfType (component))
						return component;
			return null;
		}

		public static void Destroy (Object obj)
		{
			// The object leaves live at once, and a Component passed in throws on the cast. Unity
			// instead destroys at the end of the frame and can also destroy a single component.
			GameObject.live.Remove ((GameObject)obj);
		}
	}

	public class GameObject : Object
	{
		/// <summary>Every GameObject made and not destroyed: the stand-in's scene.</summary>
		public static List<GameObject> live = new List<GameObject> ();
		public List<Component> components = new List<Component> ();

		public GameObject (string name)
		{
			this.name = name;
			live.Add (this);
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T component = new T ();
			component.name = name;
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		/// <summary>Calls the method of that name on each MonoBehaviour that has one.</summary>
		public void SendMessage (string methodName)
		{
			// Only public parameterless methods are found, and a missing receiver is skipped
			// silently. Unity's SendMessage also calls non-public methods and by default logs an
			// error when no receiver exists.
			foreach (Component component in components)
				if (component is MonoBehaviour)
					component.GetType ().GetMethod (methodName, Type.EmptyTypes)?.Invoke (component, null);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public AudioSource audio {
			get { return (AudioSource)gameObject.components.Find (component => component is AudioSource); }
		}

		public void SendMessage (string methodName)
		{
			gameObject.SendMessage (methodName);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		/// <summary>Runs the routine to its end at once; what it yields is not waited out.</summary>
		public void StartCoroutine (IEnumerator routine)
		{
			while (routine.MoveNext ()) {
			}
		}
	}

	public class GUITexture : Behaviour
	{
		public Texture texture;
		public bool active = true;
		public Rect pixelInset;

		public bool HitTest (Vector3 screenPosition)
		{
			return pixelInset.Contains (screenPosition);
		}
	}

	public class GUIText : Behaviour
	{
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying;

		public void Play ()
		{
			isPlaying = true;
			Console.WriteLine ("play " + name);
		}

		public void Pause ()
		{
			isPlaying = false;
			Console.WriteLine ("pause " + name);
		}

		public void PlayOneShot (AudioClip clip)
		{
			Console.WriteLine (name + " plays " + clip.name);
		}
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, int> ints = new Dictionary<string, int> ();

		public static int GetInt (string key)
		{
			return ints.GetValueOrDefault (key);
		}

		public static int GetInt (string key, int defaultValue)
		{
			return ints.GetValueOrDefault (key, defaultValue);
		}

		public static void SetInt (string key, int value)
		{
			ints [key] = value;
		}

		public static void DeleteAll ()
		{
			ints.Clear ();
		}
	}

	public enum RuntimePlatform
	{
		LinuxPlayer,
		Android,
		IPhonePlayer
	}

	public static class Application
	{
		public static RuntimePlatform platform;
		public static string loadedLevelName;

		public static void LoadLevel (string name)
		{
			// Only the name is recorded, so the objects of the current scene stay as they are.
			loadedLevelName = name;
			Console.WriteLine ("LoadLevel " + name);
		}

		public static void LoadLevelAsync (string name)
		{
			loadedLevelName = name;
			Console.WriteLine ("LoadLevelAsync " + name);
		}
	}

	public enum KeyCode
	{
		Escape
	}

	public enum TouchPhase
	{
		Began
	}

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	/// <summary>What happens this frame, as the host says.</summary>
	public static class Input
	{
		public static Touch[] touches = new Touch[0];
		public static List<KeyCode> keysUp = new List<KeyCode> ();

		public static int touchCount {
			get { return touches.Length; }
		}

		public static bool GetKeyUp (KeyCode key)
		{
			return keysUp.Contains (key);
		}
	}

	public static class Screen
	{
		public static int width = 1024;
		public static int height = 768;
	}

	public static class Time
	{
		public static float timeScale = 1;
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}
	}

	public class WaitForSeconds
	{
		public WaitForSeconds (float seconds)
		{
		}
	}

	public struct Vector2
	{
		public float x;
		public float y;
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;
		public static Vector3 zero;

		public static implicit operator Vector3 (Vector2 v)
		{
			return new Vector3 { x = v.x, y = v.y };
		}
	}

	public struct Quaternion
	{
		public static Quaternion identity;
	}

	/// <summary>Holds only the scale, which is all the scripts use it for.</summary>
	public struct Matrix4x4
	{
		internal Vector3 scale;

		public static Matrix4x4 TRS (Vector3 pos, Quaternion q, Vector3 s)
		{
			return new Matrix4x4 { scale = s };
		}
	}

	public struct Rect
	{
		public float x;
		public float y;
		public float width;
		public float height;

		public Rect (float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains (Vector3 point)
		{
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}
	}

	public class GUIStyle
	{
		public string name;
		public int fontSize;
	}

	public class GUISkin
	{
		public GUIStyle button = new GUIStyle { name = "button" };
		public GUIStyle[] customStyles = new GUIStyle[0];

		public GUIStyle GetStyle (string styleName)
		{
			return Array.Find (customStyles, style => style.name == styleName);
		}
	}

	/// <summary>
	/// Prints each control with its rect on the screen after GUI.matrix; a button is pressed when a
	/// touch of this frame lies inside that rect.
	/// </summary>
	public static class GUI
	{
		public static Matrix4x4 matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, new Vector3 { x = 1, y = 1, z = 1 });
		public static GUISkin skin = new GUISkin ();

		static Rect Draw (string control, Rect position, string content)
		{
			Vector3 s = matrix.scale;
			Rect screen = new Rect (position.x * s.x, position.y * s.y, position.width * s.x, position.height * s.y);
			Console.WriteLine ("GUI." + control + " " + content + " at (" + screen.x + ", " + screen.y + ", " + screen.width + ", " + screen.height + ")");
			return screen;
		}

		public static void Box (Rect position, string text)
		{
			Draw ("Box", position, "'" + text + "'");
		}

		public static void Box (Rect position, string text, GUIStyle style)
		{
			Draw ("Box", position, "'" + text + "' " + style.name);
		}

		public static void Label (Rect position, string text)
		{
			Draw ("Label", position, "'" + text + "'");
		}

		public static bool Button (Rect position, string text)
		{
			return Button (position, text, skin.button);
		}

		public static bool Button (Rect position, string text, GUIStyle style)
		{
			Rect screen = Draw ("Button", position, "'" + text + "' " + style.name);
			// A press here means any touch of this frame lies inside the scaled rect. Unity's
			// GUI.Button instead reports a click released inside it.
			return Array.Exists (Input.touches, touch => screen.Contains (touch.position));
		}

		public static void DrawTexture (Rect position, Texture image)
		{
			Draw ("DrawTexture", position, image.name);
		}
	}
}
