// Stand-in for the Unity engine: Object, Component, MonoBehaviour and GameObject, with the members the scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		internal virtual bool gone
		{
			get { return destroyed; }
		}

		public static implicit operator bool(Object target)
		{
			return !ReferenceEquals(target, null) && !target.gone;
		}

		/// <summary>
		/// Copies a GameObject into the scene at the given place; an active copy wakes at once.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = ((GameObject)original).Copy();
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			if (copy.active && Engine.Live(copy))
			{
				copy.Wake();
			}
			return copy;
		}

		/// <summary>
		/// The object is removed at the end of the frame.
		/// </summary>
		public static void Destroy(Object target)
		{
			GameObject gameObject = target as GameObject;
			if (gameObject != null)
			{
				gameObject.doomed = true;
			}
		}

		public static void DontDestroyOnLoad(Object target)
		{
			((GameObject)target).kept = true;
		}
	}

	public class Component : Object
	{
		internal GameObject owner;

		internal override bool gone
		{
			get { return owner.destroyed; }
		}

		internal Component Clone()
		{
			return (Component)MemberwiseClone();
		}

		public GameObject gameObject
		{
			get { return owner; }
		}

		public Transform transform
		{
			get { return owner.transform; }
		}

		public Renderer renderer
		{
			get { return owner.renderer; }
		}

		public Collider collider
		{
			get { return owner.collider; }
		}

		public AudioSource audio
		{
			get { return owner.GetComponent<AudioSource>(); }
		}

		public ParticleSystem particleSystem
		{
			get { return owner.GetComponent<ParticleSystem>(); }
		}

		public string tag
		{
			get { return owner.tag; }
		}

		public T GetComponent<T>() where T : Component
		{
			return owner.GetComponent<T>();
		}

		public void SendMessage(string methodName)
		{
			owner.Send(methodName);
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return Engine.StartCoroutine(this, routine);
		}

		public Coroutine StartCoroutine(string methodName)
		{
			return StartCoroutine((IEnumerator)Engine.Call(this, methodName));
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Engine.invokes.Add(new Invocation(this, methodName, Engine.now + time, repeatRate));
		}

		public bool IsInvoking(string methodName)
		{
			return Engine.invokes.Exists(i => ReferenceEquals(i.owner, this) && i.method == methodName);
		}

		public void CancelInvoke()
		{
			Engine.invokes.RemoveAll(i => ReferenceEquals(i.owner, this));
		}

		public void CancelInvoke(string methodName)
		{
			Engine.invokes.RemoveAll(i => ReferenceEquals(i.owner, this) && i.method == methodName);
		}
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool inScene, awake, kept, doomed;
		bool isActive = true;

		public string name { get; set; }
		public string tag { get; set; } = "Untagged";

		/// <summary>
		/// Made while the host's level loader runs, the object belongs to the scene; made anywhere
		/// else, it is an asset (a prefab).
		/// </summary>
		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			if (Engine.loading)
			{
				Engine.Add(this);
			}
		}

		public Transform transform
		{
			get { return (Transform)components[0]; }
		}

		public GameObject gameObject
		{
			get { return this; }
		}

		public Renderer renderer
		{
			get { return GetComponent<Renderer>(); }
		}

		public Collider collider
		{
			get { return GetComponent<Collider>(); }
		}

		public bool active
		{
			get { return isActive; }
			set
			{
				if (isActive == value)
				{
					return;
				}
				isActive = value;
				if (!Engine.Live(this))
				{
					return;
				}
				if (value)
				{
					Wake();
				}
				else
				{
					Engine.EndCoroutines(this);
				}
			}
		}

		public void SetActiveRecursively(bool state)
		{
			active = state;
			foreach (Transform child in transform.children.ToArray())
			{
				child.gameObject.SetActiveRecursively(state);
			}
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component component in components)
			{
				T found = component as T;
				if (found != null)
				{
					return found;
				}
			}
			return null;
		}

		/// <summary>
		/// A script added to an awake, active scene object wakes at once.
		/// </summary>
		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.owner = this;
			components.Add(component);
			MonoBehaviour script = component as MonoBehaviour;
			if (script != null && awake && isActive && Engine.Live(this))
			{
				Engine.Message(script, "Awake");
				Engine.Message(script, "OnEnable");
			}
			return component;
		}

		public static GameObject FindWithTag(string tag)
		{
			return Engine.scene.Find(g => g.isActive && g.tag == tag);
		}

		/// <summary>
		/// Awake of each script the first time, then OnEnable of each while the object stays active.
		/// </summary>
		internal void Wake()
		{
			if (!awake)
			{
				awake = true;
				foreach (MonoBehaviour script in Scripts())
				{
					Engine.Message(script, "Awake");
				}
			}
			foreach (MonoBehaviour script in Scripts())
			{
				if (isActive)
				{
					Engine.Message(script, "OnEnable");
				}
			}
		}

		internal List<MonoBehaviour> Scripts()
		{
			List<MonoBehaviour> scripts = new List<MonoBehaviour>();
			foreach (Component component in components)
			{
				MonoBehaviour script = component as MonoBehaviour;
				if (script != null)
				{
					scripts.Add(script);
				}
			}
			return scripts;
		}

		/// <summary>
		/// Sends a message to every script that has a method of that name, while the object is active.
		/// </summary>
		internal void Send(string method, params object[] args)
		{
			foreach (MonoBehaviour script in Scripts())
			{
				if (isActive)
				{
					Engine.Message(script, method, args);
				}
			}
		}

		/// <summary>
		/// Built-in components copy their settings; each script is a new instance with the public fields
		/// copied, references to this object or its components pointing at the copy's.
		/// </summary>
		internal GameObject Copy()
		{
			GameObject copy = new GameObject(name);
			copy.tag = tag;
			copy.isActive = isActive;
			copy.transform.localScale = transform.localScale;
			Dictionary<object, object> map = new Dictionary<object, object>();
			map[this] = copy;
			map[transform] = copy.transform;
			foreach (Component component in components)
			{
				if (component is Transform)
				{
					continue;
				}
				Component made = component is MonoBehaviour ? (Component)Activator.CreateInstance(component.GetType()) : component.Clone();
				made.owner = copy;
				copy.components.Add(made);
				map[component] = made;
			}
			foreach (KeyValuePair<object, object> pair in map)
			{
				if (!(pair.Key is MonoBehaviour))
				{
					continue;
				}
				foreach (FieldInfo field in pair.Key.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
				{
					object value = field.GetValue(pair.Key);
					object mapped;
					field.SetValue(pair.Value, value != null && map.TryGetValue(value, out mapped) ? mapped : value);
				}
			}
			Engine.Add(copy);
			return copy;
		}
	}
}
