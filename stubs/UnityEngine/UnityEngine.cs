// A plain stand-in for the Unity engine, which can't run here: only the members that the game's
// scripts call, and the few a host sets or reads. Its GUI and speaker print text, PlayerPrefs keeps
// a file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		internal Object clone()
		{
			return (Object)MemberwiseClone();
		}

		/// <summary>
		/// Copies the object with its components and children; references among them point at the
		/// copies, which are live in the scene.
		/// </summary>
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
			(original as GameObject).copy(copies);
			foreach (Object o in copies.Values)
			{
				foreach (FieldInfo f in o.GetType().GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance))
				{
					if (f.GetValue(o) is Object v && copies.ContainsKey(v))
					{
						f.SetValue(o, copies[v]);
					}
				}
				if (o is Transform t)
				{
					t.children = t.children.ConvertAll(c => (Transform)copies[c]);
				}
				if (o is GameObject g)
				{
					GameObject.scene.Add(g);
				}
			}
			GameObject copy = (GameObject)copies[original];
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy as T;
		}

		public static void Destroy(Object obj)
		{
			GameObject g = (GameObject)obj;
			GameObject.scene.Remove(g);
			foreach (Transform t in g.transform.children)
			{
				Destroy(t.gameObject);
			}
		}

		public static T[] FindObjectsOfType<T>() where T : Component
		{
			return GameObject.scene.SelectMany(g => g.components).OfType<T>().ToArray();
		}

		public static T FindObjectOfType<T>() where T : Component
		{
			return FindObjectsOfType<T>().FirstOrDefault();
		}
	}

	public class GameObject : Object
	{
		internal static List<GameObject> scene = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		public Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			scene.Add(this);
			transform = AddComponent<Transform>();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public Component GetComponent(string type)
		{
			return components.Find(c => c.GetType().Name == type);
		}

		internal void copy(Dictionary<Object, Object> copies)
		{
			GameObject g = (GameObject)clone();
			copies[this] = g;
			g.components = components.ConvertAll(c => (Component)(copies[c] = c.clone()));
			foreach (Transform t in transform.children)
			{
				t.gameObject.copy(copies);
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform
		{
			get { return gameObject.transform; }
		}
	}

	public class MonoBehaviour : Component
	{
		public static void print(object message)
		{
			Console.WriteLine(message);
		}
	}

	/// <summary>
	/// The world position is the parent's world position plus localPosition.
	/// </summary>
	public class Transform : Component
	{
		public Vector3 localPosition;
		public Quaternion rotation;
		internal List<Transform> children = new List<Transform>();
		private Transform parentTransform;

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}
	}

	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public float magnitude
		{
			get { return (float)Math.Sqrt(x * x + y * y); }
		}

		public static implicit operator Vector3(Vector2 v)
		{
			return new Vector3(v.x, v.y, 0f);
		}

		public static implicit operator Vector2(Vector3 v)
		{
			return new Vector2(v.x, v.y);
		}
	}

	public struct Vector3
	{
		public static readonly Vector3 up = new Vector3(0f, 1f, 0f);
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator *(Vector3 a, float f)
		{
			return new Vector3(a.x * f, a.y * f, a.z * f);
		}

		public override string ToString()
		{
			return $"({x:0.###}, {y:0.###}, {z:0.###})";
		}
	}

	/// <summary>
	/// Kept as Euler angles in degrees; AngleAxis is exact for the x, y and z axes.
	/// </summary>
	public struct Quaternion
	{
		public Vector3 eulerAngles;

		public static Quaternion AngleAxis(float angle, Vector3 axis)
		{
			return new Quaternion { eulerAngles = axis * angle };
		}
	}

	public struct Rect
	{
		public float x;
		public float y;
		public float width;
		public float height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public override string ToString()
		{
			return $"({x:0.#}, {y:0.#}, {width:0.#}, {height:0.#})";
		}
	}

	public struct Color
	{
		public static readonly Color white = new Color { r = 1f, g = 1f, b = 1f, a = 1f };
		public static readonly Color black = new Color { a = 1f };
		public float r;
		public float g;
		public float b;
		public float a;
	}

	public enum KeyCode
	{
		None,
		Escape
	}

	public enum TextAnchor
	{
		MiddleLeft,
		MiddleCenter,
		MiddleRight
	}

	/// <summary>
	/// deltaTime is the frame's unscaled time, which the host sets, times timeScale: a paused game
	/// has deltaTime 0.
	/// </summary>
	public static class Time
	{
		public static float timeScale = 1f;
		public static float unscaledDeltaTime;

		public static float deltaTime
		{
			get { return unscaledDeltaTime * timeScale; }
		}
	}

	/// <summary>
	/// The host sets this frame's input: the pointer in screen pixels from the bottom left, whether
	/// the button went down or up in this frame, the key pressed and the device tilt.
	/// </summary>
	public static class Input
	{
		public static Vector3 mousePosition;
		public static Vector3 acceleration;
		public static bool mouseDown;
		public static bool mouseUp;
		public static KeyCode keyDown;

		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && mouseDown;
		}

		public static bool GetMouseButtonUp(int button)
		{
			return button == 0 && mouseUp;
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return key == keyDown;
		}
	}

	public static class Screen
	{
		public static int width = 960;
		public static int height = 640;
	}

	public class GUIStyle
	{
		public string name;
		public TextAnchor alignment;

		public GUIStyle()
		{
		}

		public GUIStyle(GUIStyle other)
		{
			name = other.name;
			alignment = other.alignment;
		}
	}

	/// <summary>
	/// The renderer's stand-in: each draw of a frame is kept as a line of text for the host.
	/// Rectangles are in screen pixels with y from the top.
	/// </summary>
	public static class GUI
	{
		public static List<string> draws = new List<string>();
		public static int depth;
		public static Color color = Color.white;

		public static void Box(Rect position, string text, GUIStyle style)
		{
			draws.Add($"{style?.name} \"{text}\" {position}");
		}

		public static void Label(Rect position, string text, GUIStyle style)
		{
			Box(position, text, style);
		}

		/// <summary>
		/// True when this frame's press lies inside the rectangle.
		/// </summary>
		public static bool Button(Rect position, string text, GUIStyle style)
		{
			Box(position, text, style);
			float x = Input.mousePosition.x;
			float y = Screen.height - Input.mousePosition.y;
			return Input.GetMouseButtonDown(0) && x >= position.x && x <= position.x + position.width && y >= position.y && y <= position.y + position.height;
		}
	}

	/// <summary>
	/// Kept in PlayerPrefs.txt in the working folder, one key=value a line.
	/// </summary>
	public static class PlayerPrefs
	{
		private const string file = "PlayerPrefs.txt";
		private static Dictionary<string, int> values = File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new Dictionary<string, int>();

		public static int GetInt(string key, int defaultValue)
		{
			return values.TryGetValue(key, out int v) ? v : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value;
			File.WriteAllLines(file, values.Select(p => p.Key + "=" + p.Value));
		}

		public static void DeleteAll()
		{
			values.Clear();
			File.WriteAllLines(file, new string[0]);
		}
	}

	/// <summary>
	/// Quit and LoadLevel record the request; the host ends, or loads that scene, after the frame.
	/// </summary>
	public static class Application
	{
		public static bool quitRequested;
		public static string levelRequested;

		public static void Quit()
		{
			quitRequested = true;
		}

		public static void LoadLevel(string name)
		{
			levelRequested = name;
		}
	}

	public class AudioClip : Object
	{
	}

	/// <summary>
	/// The speaker's stand-in: each sound played is a printed line.
	/// </summary>
	public class AudioSource : Component
	{
		public float volume = 1f;
		public AudioClip clip;

		public void PlayDelayed(float delay)
		{
			Console.WriteLine($"sound {clip.name} volume {volume} after {delay}s");
		}
	}
}
