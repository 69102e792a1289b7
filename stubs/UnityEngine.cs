// A plain stand-in for the Unity engine, which is not on these machines: only what the scripts in src/
// call and what the host in example/ needs to build a scene and hand it events, in Unity's own shapes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		// A GameObject leaves the scene and its parent, with its children; a component leaves its GameObject.
		public static void Destroy(Object obj)
		{
			// Unity delays destruction to the end of the frame, while this stub removes the
			// component or object at once.
			if (obj is Component component)
				component.gameObject.components.Remove(component);
			else if (obj is GameObject gameObject)
			{
				gameObject.transform.SetParent(null);
				Drop(gameObject);
			}
		}

		static void Drop(GameObject gameObject)
		{
			GameObject.scene.Remove(gameObject);
			foreach (Transform child in gameObject.transform)
				Drop(child.gameObject);
		}
	}

	public class GameObject : Object
	{
		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public Transform transform { get; }
		public bool activeSelf { get; private set; } = true;

		public GameObject(string name)
		{
			this.name = name;
			// The transform is not put in components here, so GetComponent<Transform> gives null
			// in this stub, unlike Unity, which returns the transform.
			transform = new Transform { gameObject = this };
			scene.Add(this);
		}

		public static GameObject Find(string name) => scene.Find(g => g.name == name && g.activeSelf);

		public void SetActive(bool value) => activeSelf = value;

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		// Runs the named method of every component that has it, public or not.
		public void SendMessage(string methodName, object value = null)
		{
			// A message that no component takes is silently dropped here, while Unity by default
			// logs an error for it.
			foreach (Component component in components.ToArray())
			{
				MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				method?.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class MonoBehaviour : Component { }
	public class Collider : Component { }
	public class Camera : Component { }

	// Enumerates a copy of its children, so that a child may be destroyed in the loop.
	public class Transform : Component, IEnumerable
	{
		readonly List<Transform> children = new List<Transform>();
		public Transform parent { get; private set; }

		public void SetParent(Transform newParent)
		{
			parent?.children.Remove(this);
			parent = newParent;
			newParent?.children.Add(this);
		}

		public Transform Find(string name) => children.Find(c => c.name == name);

		public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();
	}

	public class RectTransform : Component
	{
		public Vector2 position, sizeDelta, pivot = new Vector2(0.5f, 0.5f);
		public Rect rect => new Rect(-pivot.x * sizeDelta.x, -pivot.y * sizeDelta.y, sizeDelta.x, sizeDelta.y);
	}

	// A screen-space overlay canvas: the local point is the screen point less the position.
	public static class RectTransformUtility
	{
		public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
		{
			localPoint = screenPoint - rect.position;
			return true;
		}
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public bool Contains(Vector2 point) => point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
	}

	public struct Color
	{
		public float a;
	}

	public struct Color32
	{
		public byte r, g, b, a;
		public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	// Pixels row by row from the bottom, as Unity keeps them.
	public class Texture2D : Object
	{
		Color32[] pixels;
		public int width { get; }
		public int height { get; }
		public bool isReadable { get; private set; } = true;

		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
			pixels = new Color32[width * height];
		}

		public void SetPixels32(Color32[] colors) => pixels = colors;

		/// <summary>
		/// Only readability changes here, while Unity's Apply also uploads the pixels to the GPU.
		/// </summary>
		public void Apply(bool updateMipmaps = true, bool makeNoLongerReadable = false) => isReadable &= !makeNoLongerReadable;

		public Color32[] GetPixels32() => isReadable ? pixels : throw new UnityException("Texture '" + name + "' is not readable.");

		// The alpha between the four nearest pixel centres, the edges clamped.
		public Color GetPixelBilinear(float u, float v)
		{
			float x = u * width - 0.5f, y = v * height - 0.5f;
			int i = (int)Math.Floor(x), j = (int)Math.Floor(y);
			float At(int di, int dj) => pixels[Math.Clamp(j + dj, 0, height - 1) * width + Math.Clamp(i + di, 0, width - 1)].a / 255f;
			float Lerp(float p, float q, float t) => p + (q - p) * t;
			// Only alpha is filtered here and r, g and b are left unset, while Unity filters all
			// four channels.
			return new Color { a = Lerp(Lerp(At(0, 0), At(1, 0), x - i), Lerp(At(0, 1), At(1, 1), x - i), y - j) };
		}
	}

	public class Sprite : Object
	{
		public Texture2D texture { get; private set; }
		public Rect rect { get; private set; }
		/// <summary>
		/// The pivot is dropped here, whereas Unity's Sprite keeps it.
		/// </summary>
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { texture = texture, rect = rect };
	}

	public class UnityException : Exception
	{
		public UnityException(string message) : base(message) { }
	}

	public interface ICanvasRaycastFilter
	{
		bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera);
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
		public static void LogError(object message) => Console.Error.WriteLine(message);
	}

	// Kept in a text file beside the running program.
	public static class PlayerPrefs
	{
		static readonly string file = Path.Combine(AppContext.BaseDirectory, "playerprefs.txt");
		static readonly Dictionary<string, string> prefs = File.Exists(file)
			? File.ReadLines(file).Select(line => line.Split('\t', 2)).ToDictionary(p => p[0], p => p[1])
			: new Dictionary<string, string>();

		static void Set(string key, string value)
		{
			prefs[key] = value;
			// Every set rewrites the file at once, while Unity writes PlayerPrefs to disk on Save
			// or on quitting.
			File.WriteAllLines(file, prefs.Select(p => p.Key + "\t" + p.Value));
		}

		public static bool HasKey(string key) => prefs.ContainsKey(key);
		public static int GetInt(string key) => int.Parse(prefs.GetValueOrDefault(key, "0"));
		public static string GetString(string key) => prefs.GetValueOrDefault(key, "");
		public static void SetInt(string key, int value) => Set(key, value.ToString());
		public static void SetString(string key, string value) => Set(key, value);

		public static void DeleteAll()
		{
			prefs.Clear();
			File.Delete(file);
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text;
	}

	public class Button : Component
	{
		public bool interactable = true;
	}

	public class Image : Component
	{
		public Sprite sprite;
		public RectTransform rectTransform => GetComponent<RectTransform>();
	}
}
