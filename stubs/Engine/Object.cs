// Stand-in for the game engine's object model: objects, game objects, components and behaviours, run headless by Engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string _name = string.Empty;

		public virtual string name { get { return _name; } set { _name = value; } }

		public override string ToString() { return GetType().Name; }

		/// <summary>
		/// Destruction happens at once, with OnDisable and OnDestroy sent inside this call; Unity
		/// delays it until after the current Update loop.
		/// </summary>
		public static void Destroy(Object obj)
		{
			if (obj is GameObject) Engine.DestroyObject((GameObject)obj);
			else if (obj is Component) ((Component)obj).gameObject.RemoveComponent((Component)obj);
		}

		public static Object Instantiate(Object original) { return Engine.Clone(original, null); }

		/// <summary>
		/// The rotation is ignored and the copy keeps the original's local rotation; Unity gives
		/// the copy the rotation passed in.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Engine.Clone(original, position); }

		public static T Instantiate<T>(T original) where T : Object { return (T)Engine.Clone(original, null); }

		internal Object ShallowCopy() { return (Object)MemberwiseClone(); }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
	public class RequireComponent : Attribute
	{
		public Type m_Type0;
		public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool isAsset;
		internal bool destroyed;
		internal bool awake;
		bool _active = true;
		Transform _transform;

		public GameObject() : this("New Game Object") { }

		public GameObject(string name) : this(name, true) { }

		internal GameObject(string name, bool register)
		{
			this.name = name;
			_transform = (Transform)AddComponent(typeof(Transform));
			if (register) Engine.Register(this);
		}

		public Transform transform { get { return _transform; } }

		public GameObject gameObject { get { return this; } }

		public bool activeSelf { get { return _active; } }

		public bool activeInHierarchy
		{
			get { return _active && !destroyed && (_transform.parent == null || _transform.parent.gameObject.activeInHierarchy); }
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
			{
				if (GetComponent(r.m_Type0) == null) AddComponent(r.m_Type0);
			}
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			if (awake && activeInHierarchy) Engine.AwakeComponent(c);
			return c;
		}

		internal void RemoveComponent(Component c)
		{
			if (c is Behaviour && ((Behaviour)c).enabled && awake && activeInHierarchy) Engine.SendMessageTo(c, "OnDisable");
			Engine.Destroyed(c);
			components.Remove(c);
		}

		public T GetComponent<T>() where T : class { return GetComponent(typeof(T)) as T; }

		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
			{
				if (type.IsInstanceOfType(c)) return c;
			}
			return null;
		}

		public void SetActive(bool value)
		{
			if (value == _active) return;
			bool wasActive = activeInHierarchy;
			_active = value;
			if (Engine.InScene(this) && wasActive != activeInHierarchy) Engine.ActiveChanged(this, activeInHierarchy);
		}

		public void SendMessage(string methodName) { SendMessage(methodName, null); }

		public void SendMessage(string methodName, object value)
		{
			bool received = false;
			foreach (Component c in components.ToArray())
			{
				if (c is MonoBehaviour) received |= Engine.SendMessageTo(c, methodName, value);
			}
			if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject Find(string name) { return Engine.Find(name); }
	}

	public class Component : Object
	{
		GameObject _gameObject;

		public GameObject gameObject { get { return _gameObject; } internal set { _gameObject = value; } }

		public Transform transform { get { return _gameObject.transform; } }

		public override string name { get { return _gameObject.name; } set { _gameObject.name = value; } }

		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		public Camera camera { get { return GetComponent<Camera>(); } }

		public T GetComponent<T>() where T : class { return _gameObject.GetComponent<T>(); }

		public Component GetComponent(Type type) { return _gameObject.GetComponent(type); }
	}

	public class Transform : Component, IEnumerable
	{
		Transform _parent;
		internal List<Transform> children = new List<Transform>();

		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Quaternion localRotation = Quaternion.identity;

		public Transform parent
		{
			get { return _parent; }
			set
			{
				if (_parent != null) _parent.children.Remove(this);
				_parent = value;
				if (_parent != null) _parent.children.Add(this);
			}
		}

		public Vector3 position
		{
			// The parent's position is added with no rotation or scale applied; in Unity the
			// parent's rotation and scale also change the world position.
			get { return _parent == null ? localPosition : _parent.position + localPosition; }
			set { localPosition = _parent == null ? value : value - _parent.position; }
		}

		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }

		public override string ToString() { return string.Empty; }
	}

	public class Behaviour : Component
	{
		bool _enabled = true;

		public bool enabled
		{
			get { return _enabled; }
			set
			{
				if (_enabled == value) return;
				_enabled = value;
				if (gameObject.awake && gameObject.activeInHierarchy) Engine.SendMessageTo(this, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }

		public void StopAllCoroutines() { Engine.StopCoroutines(this); }

		public void Invoke(string methodName, float time) { Engine.Invoke(this, methodName, time); }
	}
}
