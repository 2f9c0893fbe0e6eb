// Stand-in for the Unity player loop: the scene's objects, the life-cycle messages by method name,
// coroutines, Invoke, frame steps and scene loads.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal static class Engine
	{
		private class Invocation
		{
			public MonoBehaviour owner;
			public string method;
			public float time, repeatRate;
		}

		private static readonly List<GameObject> objects = new List<GameObject>();
		private static readonly List<Component> components = new List<Component>();
		private static readonly List<Coroutine> coroutines = new List<Coroutine>();
		private static readonly List<Invocation> invocations = new List<Invocation>();
		private static readonly Dictionary<string, MethodInfo[]> methods = new Dictionary<string, MethodInfo[]>();
		internal static readonly List<string> sceneNames = new List<string>();
		internal static readonly Dictionary<string, Action> sceneBuilders = new Dictionary<string, Action>();
		internal static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
		internal static string loadedLevelName = string.Empty;
		internal static int loadedLevel = -1;
		internal static bool loading;

		internal static void Register(GameObject go) { objects.Add(go); }
		internal static void Register(Component c) { components.Add(c); if (c is Behaviour) Refresh((Behaviour)c); }

		internal static List<GameObject> Objects() { return objects.FindAll(o => !o.destroyed); }
		internal static List<Component> Components() { return components.FindAll(c => !c.destroyed); }

		internal static List<GameObject> Subtree(GameObject go)
		{
			List<GameObject> list = new List<GameObject> { go };
			for (int i = 0; i < list.Count; i++)
				foreach (Transform child in list[i].transform.children)
					list.Add(child.gameObject);
			return list;
		}

		internal static void SetActive(GameObject go, bool value, bool recursive)
		{
			List<GameObject> tree = Subtree(go);
			go.activeSelfFlag = value;
			if (recursive)
				foreach (GameObject g in tree)
					g.activeSelfFlag = value;
			foreach (GameObject g in tree)
				RefreshObject(g);
		}

		internal static void RefreshObject(GameObject go)
		{
			foreach (Component c in go.components.ToArray())
				if (c is Behaviour)
					Refresh((Behaviour)c);
		}

		// Awake when the object is first active, then OnEnable/OnDisable as its state changes.
		internal static void Refresh(Behaviour b)
		{
			if (b.destroyed || loading || b.owner == null)
				return;
			bool active = b.owner.activeInHierarchy;
			if (active && !b.awoken)
			{
				b.awoken = true;
				Call(b, "Awake");
				if (b.destroyed)
					return;
				active = b.owner.activeInHierarchy;
			}
			bool want = active && b.enabled && b.awoken;
			if (want && !b.enableCalled)
			{
				b.enableCalled = true;
				Call(b, "OnEnable");
			}
			else if (!want && b.enableCalled)
			{
				b.enableCalled = false;
				Call(b, "OnDisable");
			}
		}

		internal static object Call(object target, string name, params object[] args)
		{
			MethodInfo[] candidates = Methods(target.GetType(), name);
			foreach (MethodInfo m in candidates)
			{
				object[] full = Arguments(m.GetParameters(), args);
				if (full == null)
					continue;
				try
				{
					return m.Invoke(target, full);
				}
				catch (TargetInvocationException e)
				{
					Debug.LogError(e.InnerException.GetType().Name + ": " + e.InnerException.Message + " in " + target.GetType().Name + "." + name + "\n" + e.InnerException.StackTrace);
					return null;
				}
			}
			if (candidates.Length > 0)
				Debug.LogError("Failed to call function " + name + " of class " + target.GetType().Name + " with " + (args.Length == 0 ? "no parameters" : string.Join(", ", args)));
			return null;
		}

		private static MethodInfo[] Methods(Type type, string name)
		{
			string key = type.FullName + "." + name;
			MethodInfo[] found;
			if (methods.TryGetValue(key, out found))
				return found;
			List<MethodInfo> list = new List<MethodInfo>();
			for (Type t = type; t != null && t != typeof(Component); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && !m.IsGenericMethod)
						list.Add(m);
			found = list.ToArray();
			methods[key] = found;
			return found;
		}

		// Fills optional parameters with their defaults and converts a value to the parameter's type.
		private static object[] Arguments(ParameterInfo[] parameters, object[] args)
		{
			if (args.Length > parameters.Length)
				return null;
			object[] full = new object[parameters.Length];
			for (int i = 0; i < parameters.Length; i++)
			{
				Type type = parameters[i].ParameterType;
				if (i >= args.Length)
				{
					if (!parameters[i].HasDefaultValue)
						return null;
					full[i] = parameters[i].DefaultValue;
				}
				else if (args[i] == null || type.IsInstanceOfType(args[i]))
					full[i] = args[i];
				else if (type.IsEnum && args[i] is int)
					full[i] = Enum.ToObject(type, args[i]);
				else if (type.IsEnum && args[i] is string)
				{
					if (!Enum.TryParse(type, (string)args[i], true, out full[i]))
						return null;
				}
				else if ((type == typeof(float) || type == typeof(int) || type == typeof(bool)) && !(args[i] is string))
					full[i] = Convert.ChangeType(args[i], type);
				else
					return null;
			}
			return full;
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			if (routine == null)
				return null;
			Coroutine co = new Coroutine { owner = owner, routine = routine, methodName = methodName };
			Advance(co);
			if (!co.done)
				coroutines.Add(co);
			return co;
		}

		internal static void StopCoroutines(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			foreach (Coroutine co in coroutines)
				if (co.owner == owner && (routine == null || co.routine == routine) && (methodName == null || co.methodName == methodName))
					co.done = true;
		}

		private static void Advance(Coroutine co)
		{
			co.lastFrame = Time.frameCount;
			bool more;
			try
			{
				more = co.routine.MoveNext();
			}
			catch (Exception e)
			{
				Debug.LogError(e.GetType().Name + ": " + e.Message + " in coroutine of " + co.owner.GetType().Name + "\n" + e.StackTrace);
				more = false;
			}
			if (!more)
			{
				co.done = true;
				return;
			}
			co.waitFor = co.routine.Current;
			if (co.waitFor is WaitForSeconds)
				co.resumeAt = Time.time + ((WaitForSeconds)co.waitFor).seconds;
		}

		private static bool Ready(Coroutine co)
		{
			if (co.lastFrame == Time.frameCount)
				return false;
			if (co.waitFor is WaitForSeconds)
				return Time.time >= co.resumeAt - 1e-4f;
			if (co.waitFor is WWW)
				return ((WWW)co.waitFor).Wait();
			if (co.waitFor is AsyncOperation)
				return ((AsyncOperation)co.waitFor).isDone;
			if (co.waitFor is Coroutine)
				return ((Coroutine)co.waitFor).done;
			return true;
		}

		internal static void Invoke(MonoBehaviour owner, string method, float time, float repeatRate)
		{
			invocations.Add(new Invocation { owner = owner, method = method, time = Time.time + time, repeatRate = repeatRate });
		}

		internal static void CancelInvoke(MonoBehaviour owner)
		{
			invocations.RemoveAll(i => i.owner == owner);
		}

		internal static GameObject Clone(GameObject source, Vector3 position, Quaternion rotation)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			bool wasLoading = loading;
			loading = true;
			GameObject copy = CloneTree(source, null, map);
			copy.transform.localPosition = position;
			copy.transform.localRotation = rotation;
			foreach (Object clone in map.Values)
				if (clone is Component)
					Remap(clone, map);
			loading = wasLoading;
			foreach (GameObject g in Subtree(copy))
				RefreshObject(g);
			return copy;
		}

		private static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(source.name);
			go.tag = source.tag;
			go.activeSelfFlag = source.activeSelfFlag;
			go.transform.parent = parent;
			go.transform.localPosition = source.transform.localPosition;
			go.transform.localRotation = source.transform.localRotation;
			go.transform.localScale = source.transform.localScale;
			map[source] = go;
			map[source.transform] = go.transform;
			foreach (Component c in source.components)
			{
				if (c is Transform || c.destroyed)
					continue;
				Component clone = (Component)c.CloneShallow();
				clone.owner = go;
				clone.OnCloned(c);
				go.components.Add(clone);
				Register(clone);
				map[c] = clone;
			}
			foreach (Transform child in source.transform.children.ToArray())
				CloneTree(child.gameObject, go.transform, map);
			return go;
		}

		// References into the copied hierarchy point at the copies, as in Unity.
		private static void Remap(Object clone, Dictionary<Object, Object> map)
		{
			for (Type t = clone.GetType(); t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object value = f.GetValue(clone);
					Object mapped;
					if (value is Object && map.TryGetValue((Object)value, out mapped))
						f.SetValue(clone, mapped);
					else if (value is Object[])
					{
						Object[] array = (Object[])((Object[])value).Clone();
						for (int i = 0; i < array.Length; i++)
							if (array[i] != null && map.TryGetValue(array[i], out mapped))
								array[i] = mapped;
						f.SetValue(clone, array);
					}
				}
		}

		internal static void DestroyObject(GameObject go)
		{
			if (go.destroyed)
				return;
			List<GameObject> tree = Subtree(go);
			foreach (GameObject g in tree)
				foreach (Component c in g.components.ToArray())
					if (c is Behaviour && ((Behaviour)c).enableCalled)
					{
						((Behaviour)c).enableCalled = false;
						Call(c, "OnDisable");
					}
			foreach (GameObject g in tree)
			{
				g.destroyed = true;
				foreach (Component c in g.components)
					c.destroyed = true;
			}
			if (go.transform.parent != null)
				go.transform.parent.children.Remove(go.transform);
		}

		internal static void DestroyComponent(Component c)
		{
			if (c is Behaviour && ((Behaviour)c).enableCalled)
			{
				((Behaviour)c).enableCalled = false;
				Call(c, "OnDisable");
			}
			c.destroyed = true;
			c.owner.components.Remove(c);
		}

		internal static void LoadNow(string level, bool additive)
		{
			if (!sceneBuilders.ContainsKey(level))
			{
				Debug.LogError("Level '" + level + "' (-1) couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			if (!additive)
				foreach (GameObject go in Objects())
					if (go.transform.parent == null && !go.dontDestroyOnLoad)
						DestroyObject(go);
			int first = objects.Count;
			loading = true;
			try
			{
				sceneBuilders[level]();
			}
			finally
			{
				loading = false;
			}
			loadedLevelName = level;
			loadedLevel = sceneNames.IndexOf(level);
			foreach (GameObject go in objects.GetRange(first, objects.Count - first))
				if (!go.destroyed)
					RefreshObject(go);
		}

		internal static void Broadcast(string message, params object[] args)
		{
			foreach (Component c in Components())
				if (c is MonoBehaviour && c.gameObject.activeInHierarchy)
					Call(c, message, args);
		}

		internal static void Step(float dt)
		{
			Time.frameCount++;
			Input.BeginFrame();
			Time.deltaTime = dt * Time.timeScale;
			Time.time += Time.deltaTime;

			foreach (Component c in Components())
				if (c is MonoBehaviour && ((Behaviour)c).enableCalled && !((Behaviour)c).started && !c.destroyed)
				{
					((Behaviour)c).started = true;
					Call(c, "Start");
				}
			Each("Update");

			foreach (Invocation i in invocations.ToArray())
			{
				if (i.owner.destroyed)
				{
					invocations.Remove(i);
					continue;
				}
				if (Time.time < i.time - 1e-4f || !invocations.Contains(i))
					continue;
				if (i.repeatRate > 0f)
					i.time += i.repeatRate;
				else
					invocations.Remove(i);
				Call(i.owner, i.method);
			}

			foreach (Coroutine co in coroutines.ToArray())
			{
				if (co.done)
					continue;
				if (co.owner.destroyed || !co.owner.gameObject.activeInHierarchy)
					co.done = true;
				else if (Ready(co))
					Advance(co);
			}
			coroutines.RemoveAll(co => co.done);

			Physics.Step();
			foreach (Component c in Components())
				if (c is Animation && c.gameObject.activeInHierarchy)
					((Animation)c).Advance(Time.deltaTime);

			Each("LateUpdate");
			Each("OnGUI");
			GUILayout.pressed = null;

			foreach (AsyncOperation load in loads.ToArray())
			{
				load.Advance();
				if (load.isDone)
					loads.Remove(load);
			}
			if (Application.pendingLevel != null)
			{
				string level = Application.pendingLevel;
				Application.pendingLevel = null;
				LoadNow(level, Application.pendingAdditive);
			}
			Input.EndFrame();
			objects.RemoveAll(o => o.destroyed);
			components.RemoveAll(c => c.destroyed);
		}

		private static void Each(string message)
		{
			foreach (Component c in Components())
				if (c is MonoBehaviour && ((Behaviour)c).started && ((Behaviour)c).enableCalled && !c.destroyed)
					Call(c, message);
		}

		internal static void Reset()
		{
			foreach (GameObject go in Objects())
				if (go.transform.parent == null)
					DestroyObject(go);
			objects.Clear();
			components.Clear();
			coroutines.Clear();
			invocations.Clear();
			loads.Clear();
			Application.pendingLevel = null;
			loadedLevelName = string.Empty;
			loadedLevel = -1;
			Time.time = 0f;
			Time.timeScale = 1f;
		}
	}
}
