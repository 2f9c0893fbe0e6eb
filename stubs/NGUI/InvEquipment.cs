// Stand-in for NGUI's example InvEquipment: equipping an item puts it in its slot, replacing the one
// there.
using UnityEngine;

public class InvEquipment : MonoBehaviour
{
	private InvGameItem[] mItems;

	public InvGameItem[] equippedItems { get { return mItems; } }

	public InvGameItem Equip(InvGameItem item)
	{
		if (item == null || item.baseItem == null || item.baseItem.slot == InvBaseItem.Slot.None)
			return item;
		int slot = (int)item.baseItem.slot - 1;
		if (mItems == null)
			mItems = new InvGameItem[(int)InvBaseItem.Slot.Trinket];
		InvGameItem previous = mItems[slot];
		mItems[slot] = item;
		return previous;
	}
}
