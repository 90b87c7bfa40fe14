// Stand-in for the engine's frame loop (the engine can't be had here): one call of Frame runs one
// frame for the player and the tests. Behaviours get Start once, then Update, in creation order;
// coroutines resume when their wait is over; destroyed objects go at the frame's end.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static List<GameObject> doomed = new List<GameObject>();
		static List<KeyValuePair<double, IEnumerator>> routines = new List<KeyValuePair<double, IEnumerator>>();
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		public static int frame;

		public static double time { get { return frame * (double)Time.deltaTime; } }

		/// <summary>
		/// Every object of the scene and every prefab, in creation order.
		/// </summary>
		public static IList<GameObject> Objects { get { return objects.AsReadOnly(); } }

		/// <summary>
		/// Empties the scene for a new one to be built.
		/// </summary>
		public static void Clear()
		{
			objects.Clear();
			behaviours.Clear();
			doomed.Clear();
			routines.Clear();
			frame = 0;
			Application.quit = false;
		}

		/// <summary>
		/// Keeps an object and its children out of the scene until Instantiate copies them in.
		/// </summary>
		public static void Prefab(GameObject original)
		{
			original.prefab = true;
		}

		public static void Frame()
		{
			frame++;
			MonoBehaviour[] all = behaviours.ToArray();
			foreach(MonoBehaviour b in all)
			{
				Begin(b);
			}
			foreach(MonoBehaviour b in all)
			{
				if(Begin(b))
				{
					Call(b, "Update");
				}
			}
			foreach(KeyValuePair<double, IEnumerator> r in routines.ToArray())
			{
				if(r.Key <= time + 1e-9)
				{
					routines.Remove(r);
					Resume(r.Value);
				}
			}
			foreach(GameObject o in doomed)
			{
				Remove(o);
			}
			doomed.Clear();
			Input.Clear();
		}

		static bool Begin(MonoBehaviour b)
		{
			if(!b.gameObject.activeInHierarchy || !b.gameObject.inScene)
			{
				return false;
			}
			if(!b.started)
			{
				b.started = true;
				Call(b, "Start");
			}
			return true;
		}

		static void Remove(GameObject o)
		{
			o.destroyed = true;
			objects.Remove(o);
			foreach(Component c in o.components)
			{
				behaviours.Remove(c as MonoBehaviour);
			}
			foreach(Transform child in o.transform.children.ToArray())
			{
				Remove(child.gameObject);
			}
		}

		internal static void Call(object target, string method)
		{
			string key = target.GetType().FullName + "." + method;
			if(!methods.TryGetValue(key, out MethodInfo m))
			{
				m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
				methods[key] = m;
			}
			m?.Invoke(target, null);
		}

		internal static void Resume(IEnumerator routine)
		{
			if(routine.MoveNext())
			{
				WaitForSeconds wait = routine.Current as WaitForSeconds;
				routines.Add(new KeyValuePair<double, IEnumerator>(time + Math.Max(wait == null ? 0 : wait.seconds, Time.deltaTime), routine));
			}
		}
	}
}
