// Stand-in for the engine's input (the engine can't be had here): keys, axes and touches that the
// player or a test feeds in. What went down in a frame is cleared after it.
using System.Collections.Generic;

namespace UnityEngine
{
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

	public static class Input
	{
		static HashSet<string> held = new HashSet<string>();
		static HashSet<string> down = new HashSet<string>();
		static List<Touch> touches = new List<Touch>();

		public static int touchCount { get { return touches.Count; } }

		public static Touch GetTouch(int index)
		{
			return touches[index];
		}

		public static float GetAxis(string name)
		{
			return held.Contains(name) ? 1 : 0;
		}

		public static bool GetKey(string name)
		{
			return held.Contains(name);
		}

		public static bool GetKeyDown(string name)
		{
			return down.Contains(name);
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return down.Contains(key.ToString().ToLowerInvariant());
		}

		/// <summary>
		/// A key or axis goes down and is held until Up.
		/// </summary>
		public static void Down(string name)
		{
			held.Add(name);
			down.Add(name);
		}

		public static void Up(string name)
		{
			held.Remove(name);
		}

		/// <summary>
		/// A touch that begins at a screen point, for the next frame.
		/// </summary>
		public static void Tap(Vector2 position)
		{
			touches.Add(new Touch { phase = TouchPhase.Began, position = position });
		}

		internal static void Clear()
		{
			down.Clear();
			touches.Clear();
		}
	}
}
