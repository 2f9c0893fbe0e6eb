// Stand-in for Unity's UnityEngine.Object: Instantiate, Destroy, and Unity's null comparison, under
// which a destroyed object equals null.
using System;

namespace UnityEngine
{
	public class Object
	{
		private string _name = string.Empty;
		internal bool destroyed;

		public virtual string name { get { return _name; } set { _name = value; } }

		internal Object CloneShallow() { return (Object)MemberwiseClone(); }

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed;
			bool bNull = (object)b == null || b.destroyed;
			if (aNull || bNull)
				return aNull && bNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static implicit operator bool(Object o) { return o != null; }

		public override bool Equals(object o) { return o is Object ? this == (Object)o : base.Equals(o); }

		public override int GetHashCode() { return base.GetHashCode(); }

		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original is Component ? ((Component)original).gameObject : (GameObject)original;
			GameObject copy = Engine.Clone(source, position, rotation);
			return original is Component ? (Object)copy.GetComponent(original.GetType()) : copy;
		}

		public static void Destroy(Object obj)
		{
			if (obj == null)
				return;
			if (obj is GameObject)
				Engine.DestroyObject((GameObject)obj);
			else if (obj is Component)
				Engine.DestroyComponent((Component)obj);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target is Component ? ((Component)target).gameObject : target as GameObject;
			if (go != null)
				go.transform.root.gameObject.dontDestroyOnLoad = true;
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			foreach (Component c in Engine.Components())
				if (c is T && c.gameObject.activeInHierarchy)
					return (T)(Object)c;
			return null;
		}
	}
}
