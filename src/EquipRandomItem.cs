using UnityEngine;

/// <summary>
/// This example script replaces random items that the character is using.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Random Item")]
public class EquipRandomItem : MonoBehaviour
{
	public InvEquipment equipment;

	void OnClick ()
	{
		if (equipment == null) return;

		// Available list of items
		System.Collections.Generic.List<InvBaseItem> items = InvDatabase.list[0].items;
		// The database list must hold at least one entry; an empty item list simply does nothing.
		if (items.Count == 0) return;
		
		// Maximum quality is based the total number of enumerations
		int maxQuality = 12;

		// Random index
		int index = Random.Range(0, items.Count);

		// Create the new item
		InvBaseItem baseItem = items[index];
		// The list index is used as the item ID, so it matches the database ID only when IDs
		// follow list order.
		InvGameItem gi = new InvGameItem(index, baseItem);
		// The exclusive upper bound gives qualities from 0 to 11.
		gi.quality = (InvGameItem.Quality)Random.Range(0, maxQuality);
		gi.itemLevel = NGUITools.RandomRange(baseItem.minItemLevel, baseItem.maxItemLevel);
		
		// Replace the equipped item
		equipment.Equip(gi);
	}
}
