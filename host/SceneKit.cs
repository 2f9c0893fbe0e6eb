/*
 * Helpers that build scene objects in code the way a saved scene holds them: named, parented,
 * tagged and placed, with colliders, labels, animation clips and field values set.
 */
using UnityEngine;

/// <summary>
/// What the Unity editor does when it saves a scene: objects with names, tags, places and
/// components, and the serialized fields set on them.
/// </summary>
public static class SceneKit
{
	public static GameObject Obj(string name, Transform parent = null, bool active = true, string tag = null)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		if (tag != null)
			go.tag = tag;
		// active sets only the object's own flag; an active child of an inactive parent still
		// stays hidden in the hierarchy.
		go.SetActive(active);
		return go;
	}

	public static GameObject Obj(string name, Transform parent, Vector3 localPosition, bool active = true, string tag = null)
	{
		GameObject go = Obj(name, parent, active, tag);
		go.transform.localPosition = localPosition;
		return go;
	}

	public static BoxCollider Box(GameObject go, Vector3 center, Vector3 size, bool trigger)
	{
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.center = center;
		box.size = size;
		box.isTrigger = trigger;
		return box;
	}

	public static UILabel Label(string name, Transform parent, string text = "")
	{
		UILabel label = Obj(name, parent).AddComponent<UILabel>();
		label.text = text;
		return label;
	}

	/// <summary>
	/// Screens are created inactive, with their controller component already added.
	/// </summary>
	public static T Screen<T>(string name, Transform parent) where T : Component, new()
	{
		return Obj(name, parent, false).AddComponent<T>();
	}

	public static void Set(object target, string field, object value)
	{
		// Sets a field by name through the host, as used for private serialized fields such as
		// LoadingScreen's _screen.
		EngineHost.SetField(target, field, value);
	}

	public static AnimationClip Clip(string name, float length)
	{
		return new AnimationClip { name = name, length = length };
	}
}
