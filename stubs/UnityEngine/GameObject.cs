// Stand-in for Unity's GameObject: name, tag, active flags, components, Find and SendMessage.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		internal bool activeSelfFlag = true;
		internal bool dontDestroyOnLoad;
		internal readonly List<Component> components = new List<Component>();
		private readonly Transform _transform;

		public GameObject(string name)
		{
			this.name = name;
			_transform = new Transform();
			_transform.owner = this;
			components.Add(_transform);
			Engine.Register(this);
		}

		public GameObject() : this("New Game Object") { }

		public Transform transform { get { return _transform; } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public bool activeSelf { get { return activeSelfFlag; } }

		public bool activeInHierarchy
		{
			get { return !destroyed && activeSelfFlag && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public bool active { get { return activeInHierarchy; } set { SetActive(value); } }

		public void SetActive(bool value) { Engine.SetActive(this, value, false); }

		public void SetActiveRecursively(bool state) { Engine.SetActive(this, state, true); }

		public T GetComponent<T>()
		{
			foreach (Component c in components)
				if (c is T && !c.destroyed)
					return (T)(object)c;
			return default(T);
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (type.IsInstanceOfType(c) && !c.destroyed)
					return c;
			return null;
		}

		public T GetComponentInChildren<T>()
		{
			if (!activeInHierarchy)
				return default(T);
			T found = GetComponent<T>();
			if (found != null)
				return found;
			foreach (Transform child in transform.children)
			{
				found = child.gameObject.GetComponentInChildren<T>();
				if (found != null)
					return found;
			}
			return default(T);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.owner = this;
			components.Add(component);
			Engine.Register(component);
			return component;
		}

		public void SendMessage(string methodName, object value = null)
		{
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour && !c.destroyed)
					if (value == null) Engine.Call(c, methodName);
					else Engine.Call(c, methodName, value);
		}

		public static GameObject Find(string name)
		{
			foreach (GameObject go in Engine.Objects())
				if (go.name == name && go.activeInHierarchy)
					return go;
			return null;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			List<GameObject> found = new List<GameObject>();
			foreach (GameObject go in Engine.Objects())
				if (go.tag == tag && go.activeInHierarchy)
					found.Add(go);
			return found.ToArray();
		}
	}
}
