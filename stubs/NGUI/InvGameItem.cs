// Stand-in for NGUI's example InvGameItem: an instance of a base item with a quality of 12 grades and
// an item level.
[System.Serializable]
public class InvGameItem
{
	public enum Quality { Broken, Cursed, Damaged, Worn, Sturdy, Polished, Improved, Crafted, Superior, Enchanted, Epic, Legendary }

	public Quality quality = Quality.Sturdy;
	public int itemLevel = 1;
	private int mBaseItemID;
	private InvBaseItem mBaseItem;

	public InvGameItem(int id, InvBaseItem bi)
	{
		mBaseItemID = id;
		mBaseItem = bi;
	}

	public int baseItemID { get { return mBaseItemID; } }
	public InvBaseItem baseItem { get { return mBaseItem; } }
}
