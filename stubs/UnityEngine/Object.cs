// Stand-in for the engine's object model (the engine can't be had here): Object, GameObject,
// Component, Transform and MonoBehaviour, with only the members that src/, the player and the
// tests use. Written from those callers.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		/// <summary>
		/// Puts a copy of a GameObject, its components and its children into the scene. Fields of the
		/// copy that point at objects inside the original point at their copies instead.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
			GameObject copy = ((GameObject)original).Copy(null, copies);
			foreach(Object o in copies.Values)
			{
				if(o is Component c)
				{
					foreach(FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
					{
						if(f.GetValue(c) is Object target && copies.ContainsKey(target))
						{
							f.SetValue(c, copies[target]);
						}
					}
				}
			}
			copy.transform.position = position;
			return copy;
		}

		/// <summary>
		/// Removes a GameObject from the scene at the end of the frame.
		/// </summary>
		public static void Destroy(Object obj)
		{
			Engine.doomed.Add((GameObject)obj);
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();
		internal bool prefab, destroyed;
		bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform(this);
			Engine.objects.Add(this);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public GameObject gameObject { get { return this; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }

		/// <summary>
		/// In the scene: not a prefab or inside one, and not destroyed.
		/// </summary>
		public bool inScene { get { return !destroyed && (transform.parent == null ? !prefab : transform.parent.gameObject.inScene); } }

		public void SetActive(bool value)
		{
			active = value;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			Add(c);
			return c;
		}

		void Add(Component c)
		{
			c.gameObject = this;
			components.Add(c);
			if(c is MonoBehaviour b)
			{
				Engine.behaviours.Add(b);
			}
		}

		public T GetComponent<T>() where T : class
		{
			foreach(Component c in components)
			{
				if(c is T t)
				{
					return t;
				}
			}
			return null;
		}

		public Component GetComponent(string type)
		{
			return components.Find(c => c.GetType().Name == type);
		}

		/// <summary>
		/// The components of type T on this object and on its children, active ones only.
		/// </summary>
		public T[] GetComponentsInChildren<T>() where T : class
		{
			List<T> found = new List<T>();
			if(activeInHierarchy)
			{
				foreach(Component c in components)
				{
					if(c is T t)
					{
						found.Add(t);
					}
				}
				foreach(Transform child in transform.children)
				{
					found.AddRange(child.gameObject.GetComponentsInChildren<T>());
				}
			}
			return found.ToArray();
		}

		/// <summary>
		/// Calls the named method, private ones too, on every component of this object that has it.
		/// </summary>
		public void SendMessage(string method)
		{
			foreach(Component c in components.ToArray())
			{
				Engine.Call(c, method);
			}
		}

		public static GameObject Find(string name)
		{
			return Engine.objects.Find(o => o.name == name && o.activeInHierarchy && o.inScene);
		}

		internal GameObject Copy(Transform parent, Dictionary<Object, Object> copies)
		{
			GameObject copy = new GameObject(name);
			copies[this] = copy;
			copy.tag = tag;
			copy.active = active;
			copy.transform.parent = parent;
			copy.transform.localPosition = transform.localPosition;
			foreach(Component c in components)
			{
				Component cc = c.Clone();
				copy.Add(cc);
				copies[c] = cc;
			}
			foreach(Transform child in transform.children.ToArray())
			{
				child.gameObject.Copy(copy.transform, copies);
			}
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }

		public T GetComponent<T>() where T : class
		{
			return gameObject.GetComponent<T>();
		}

		public Component GetComponent(string type)
		{
			return gameObject.GetComponent(type);
		}

		public T[] GetComponentsInChildren<T>() where T : class
		{
			return gameObject.GetComponentsInChildren<T>();
		}

		internal virtual Component Clone()
		{
			return (Component)MemberwiseClone();
		}
	}

	public class Transform
	{
		public readonly GameObject gameObject;
		internal readonly List<Transform> children = new List<Transform>();
		internal Vector3 localPosition;
		Transform mParent;

		internal Transform(GameObject owner)
		{
			gameObject = owner;
		}

		public Quaternion rotation { get { return Quaternion.identity; } }

		/// <summary>
		/// The world position; a child moves with its parent.
		/// </summary>
		public Vector3 position
		{
			get { return mParent == null ? localPosition : mParent.position + localPosition; }
			set { localPosition = mParent == null ? value : value - mParent.position; }
		}

		/// <summary>
		/// Setting the parent keeps the world position.
		/// </summary>
		public Transform parent
		{
			get { return mParent; }
			set
			{
				Vector3 world = position;
				if(mParent != null)
				{
					mParent.children.Remove(this);
				}
				mParent = value;
				if(mParent != null)
				{
					mParent.children.Add(this);
				}
				position = world;
			}
		}

		public void Translate(float x, float y, float z)
		{
			localPosition = localPosition + new Vector3(x, y, z);
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		/// <summary>
		/// Runs the coroutine up to its first yield; the frames resume it when its wait is over.
		/// </summary>
		public void StartCoroutine(IEnumerator routine)
		{
			Engine.Resume(routine);
		}

		internal override Component Clone()
		{
			MonoBehaviour copy = (MonoBehaviour)base.Clone();
			copy.started = false;
			return copy;
		}
	}
}
