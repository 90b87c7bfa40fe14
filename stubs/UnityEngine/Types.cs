// Stand-ins for the engine's small types and static services (the engine can't be had here):
// vectors, assets, attributes, Time, Random, Debug and Application.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3
	{
		public float x, y, z;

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
	}

	public struct Quaternion
	{
		public static Quaternion identity { get { return new Quaternion(); } }
	}

	public class WaitForSeconds
	{
		public readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	/// <summary>
	/// Art and sound are blank placeholders: a name and nothing else.
	/// </summary>
	public class AudioClip : Object { }

	public class Sprite : Object { }

	public class GUISkin : Object { }

	public class AnimationState { }

	public class RequireComponent : Attribute
	{
		public RequireComponent(Type type) { }
	}

	public class ExecuteInEditMode : Attribute { }

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}

	public abstract class PropertyAttribute : Attribute { }

	public static class Time
	{
		public const float deltaTime = 1 / 60f;
	}

	public static class Random
	{
		static System.Random random = new System.Random();

		/// <summary>
		/// An int from min up to max, max left out.
		/// </summary>
		public static int Range(int min, int max)
		{
			return random.Next(min, max);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public static class Application
	{
		/// <summary>
		/// Set by Quit; the player ends its run when it sees it.
		/// </summary>
		public static bool quit;

		public static void Quit()
		{
			quit = true;
		}
	}
}
