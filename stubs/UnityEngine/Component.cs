// Stand-in for Unity's Component: a part of a GameObject, with the shortcuts the scripts use.
using System;

namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject owner;

		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }
		public string tag { get { return owner.tag; } set { owner.tag = value; } }

		public Animation animation { get { return owner.GetComponent<Animation>(); } }
		public AudioSource audio { get { return owner.GetComponent<AudioSource>(); } }
		public Camera camera { get { return owner.GetComponent<Camera>(); } }
		public Collider collider { get { return owner.GetComponent<Collider>(); } }

		public T GetComponent<T>() { return owner.GetComponent<T>(); }
		public Component GetComponent(Type type) { return owner.GetComponent(type); }
		public T GetComponentInChildren<T>() { return owner.GetComponentInChildren<T>(); }
		public void SendMessage(string methodName, object value = null) { owner.SendMessage(methodName, value); }

		internal virtual void OnCloned(Component original) { }
	}
}
