// Stand-in for NGUI's example InvDatabase: the item databases in the scene and lookup of an item by ID.
using System.Collections.Generic;
using UnityEngine;

public class InvDatabase : MonoBehaviour
{
	static List<InvDatabase> databases = new List<InvDatabase>();

	public List<InvBaseItem> items = new List<InvBaseItem>();

	public static InvDatabase[] list { get { return databases.ToArray(); } }

	void OnEnable() { databases.Add(this); }

	void OnDisable() { databases.Remove(this); }

	public static InvBaseItem FindByID(int id)
	{
		foreach (InvDatabase db in databases)
			foreach (InvBaseItem item in db.items)
				if (item.id == id) return item;
		return null;
	}
}
