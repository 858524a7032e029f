// Stand-in for the Unity engine (UnityEngine), which can't run here: only the members that
// ADManager uses, doing the engine's part in memory and on the console.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		protected static List<Object> objects = new List<Object>();
		protected bool destroyed;

		// As in Unity, an object tests false once it is null or destroyed.
		public static implicit operator bool(Object target)
		{
			return !ReferenceEquals(target, null) && !target.destroyed;
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			foreach (Object target in objects)
				if (target is T found && found)
					return found;
			return null;
		}

		public static void DontDestroyOnLoad(Object target)
		{
		}
	}

	public class GameObject : Object
	{
		public GameObject(string name)
		{
		}

		public T AddComponent<T>() where T : MonoBehaviour, new()
		{
			T component = new T();
			component.gameObject = this;
			objects.Add(component);
			return component;
		}
	}

	public class MonoBehaviour : Object
	{
		public GameObject gameObject { get; internal set; }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute
	{
	}

	public static class Screen
	{
		public static int width { get { return 1920; } }
		public static int height { get { return 1080; } }
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	// Nothing is drawn: a window runs its function once, and no button is ever clicked.
	public static class GUI
	{
		public delegate void WindowFunction(int id);

		public static Rect Window(int id, Rect clientRect, WindowFunction func, string text)
		{
			func(id);
			return clientRect;
		}

		public static void Label(Rect position, string text)
		{
		}

		public static bool Button(Rect position, string text)
		{
			return false;
		}
	}

	public static class Time
	{
		public static float timeScale { get; set; } = 1;
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key, int defaultValue = 0)
		{
			return ints.TryGetValue(key, out int value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			ints[key] = value;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void LogError(object message)
		{
			Console.Error.WriteLine(message);
		}
	}
}
