using UnityEngine;

/// <summary>
/// The coin wallet and the power-up levels, kept in PlayerPrefs. Levels run from 0 to 6.
/// </summary>
public class VirtualStore : MonoBehaviour
{
	public GameObject getCoinsHud;

	private const int MaxLevel = 6;

	// A power-up lasts 5 seconds at level 0 and one more second per level.
	public float checkLevel(int level)
	{
		return 5 + level;
	}

	// The price of the next level: 500 from level 0, 1000 from level 1, and so on.
	public int GetRequiredCoins(int level)
	{
		return 500 * (level + 1);
	}

	public bool PurchaseMagnet()
	{
		return Purchase("MagnetLevel");
	}

	public bool PurchaseSheild()
	{
		return Purchase("ShieldLevel");
	}

	public bool PurchaseBoost()
	{
		return Purchase("BoostLevel");
	}

	public bool PurchaseMultiplier()
	{
		return Purchase("MultiplierLevel");
	}

	bool Purchase(string levelKey)
	{
		int level = PlayerPrefs.GetInt(levelKey);
		if(level >= MaxLevel)
			return false;

		int price = GetRequiredCoins(level);
		int coins = PlayerPrefs.GetInt("Coins");
		// Short of coins the get-coins dialog opens instead.
		if(coins < price)
		{
			getCoinsHud.SetActiveRecursively(true);
			return false;
		}

		PlayerPrefs.SetInt("Coins", coins - price);
		PlayerPrefs.SetInt(levelKey, level + 1);
		return true;
	}

	public void AddCoinsAndMission(int coins, int missions)
	{
		PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") + coins);
		PlayerPrefs.SetInt("MissionNum", PlayerPrefs.GetInt("MissionNum") + missions);
	}
}
