// Stand-in for UnityEngine.Object, GameObject, Component, Transform, Behaviour and MonoBehaviour:
// the members the scripts call, with Unity's lifecycle kept by Runtime.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		internal bool _destroyed;
		string _name;

		public virtual string name { get { return _name; } set { _name = value; } }

		public static Object Instantiate(Object original) { return Runtime.Instantiate((GameObject)original); }

		public static void Destroy(Object obj) { Destroy(obj, 0f); }

		public static void Destroy(Object obj, float t) { Runtime.Destroy((GameObject)obj, t); }

		public static void DontDestroyOnLoad(Object target) { ((GameObject)target)._keep = true; }

		// A destroyed object compares equal to null, as in Unity.
		public static bool operator ==(Object a, Object b)
		{
			bool _aNull = (object)a == null || a._destroyed;
			bool _bNull = (object)b == null || b._destroyed;
			return _aNull || _bNull ? _aNull && _bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public override bool Equals(object other) { return base.Equals(other); }

		public override int GetHashCode() { return base.GetHashCode(); }
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> _components = new List<Component>();
		internal bool _active = true;
		internal bool _keep;
		readonly Transform _transform;

		public GameObject(string name)
		{
			this.name = name;
			_transform = new Transform { _gameObject = this };
			Runtime._objects.Add(this);
		}

		public Transform transform { get { return _transform; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return _active; } }
		internal bool activeInHierarchy { get { return _active && (_transform.parent == null || _transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			bool _was = activeInHierarchy;
			_active = value;
			if (!_was && activeInHierarchy) Runtime.Activate(this);
		}

		public static GameObject Find(string name)
		{
			return Runtime._objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T _component = new T { _gameObject = this };
			_components.Add(_component);
			if (activeInHierarchy && !Runtime._building) _component.Activated();
			return _component;
		}

		public T GetComponent<T>() where T : class { return _components.OfType<T>().FirstOrDefault(); }

		public T GetComponentInChildren<T>() where T : class
		{
			if (!activeInHierarchy) return null;
			return GetComponent<T>() ?? _transform._children.Select(c => c.gameObject.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);
		}

		public void SendMessage(string methodName) { Runtime.Send(this, methodName, null, false, true); }

		public void SendMessage(string methodName, object value) { Runtime.Send(this, methodName, value, true, true); }
	}

	public class Component : Object
	{
		internal GameObject _gameObject;

		public GameObject gameObject { get { return _gameObject; } }
		public Transform transform { get { return _gameObject.transform; } }
		public override string name { get { return _gameObject.name; } set { _gameObject.name = value; } }

		public T GetComponent<T>() where T : class { return _gameObject.GetComponent<T>(); }

		public void SendMessage(string methodName) { _gameObject.SendMessage(methodName); }

		public void SendMessage(string methodName, object value) { _gameObject.SendMessage(methodName, value); }

		// Called each time its object becomes active in the hierarchy.
		internal virtual void Activated() {}
	}

	public class Transform : Component
	{
		internal readonly List<Transform> _children = new List<Transform>();
		Transform _parent;

		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1f, 1f, 1f);

		public Transform parent
		{
			get { return _parent; }
			set
			{
				if (_parent != null) _parent._children.Remove(this);
				_parent = value;
				if (value != null) value._children.Add(this);
			}
		}

		public void Translate(Vector3 translation) { localPosition = localPosition + translation; }
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool _awake;
		internal bool _started;

		public void StartCoroutine(IEnumerator routine) { Runtime.StartCoroutine(this, routine); }

		public void StopAllCoroutines() { Runtime.StopCoroutines(this); }

		internal override void Activated()
		{
			if (_awake) return;
			_awake = true;
			Runtime.Message(this, "Awake");
		}
	}
}
