using UnityEngine;

/// <summary>
/// This example script replaces all of the items currently equipped on a character.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Items")]
public class EquipItems : MonoBehaviour
{
	public int[] itemIDs;

	void Start ()
	{
		if (itemIDs != null && itemIDs.Length > 0)
		{
			InvEquipment eq = GetComponent<InvEquipment>();
			// Adds an equipment component when the object has none.
			if (eq == null) eq = gameObject.AddComponent<InvEquipment>();

			// The Range upper bound is exclusive, so quality values run from 0 to 11.
			int bestEverQuality = 12;

			for (int i = 0, imax = itemIDs.Length; i < imax; ++i)
			{
				int id = itemIDs[i];
				InvBaseItem baseItem = InvDatabase.FindByID(id);
				if (baseItem != null)
				{
					InvGameItem gi = new InvGameItem(id, baseItem);
					gi.quality = (InvGameItem.Quality)Random.Range(0, bestEverQuality);
					gi.itemLevel = NGUITools.RandomRange(baseItem.minItemLevel, baseItem.maxItemLevel);
					eq.Equip(gi);
				}
				else Debug.LogWarning("Can't resolve the item ID of " + id);
			}
		}

		// Remove this script as it's no longer needed
		Destroy(this);
	}
}
