/*
 * Drives the power-up upgrade screen for magnet, shield, boost and multiplier. On enable, and
 * after each successful purchase, each power-up's level is read from PlayerPrefs to set its cost
 * label, coin sprite and progress bar, and the coin total is refreshed from the "Coins" key.
 * Purchases and costs come from the VirtualStore component on the object named "GameManager",
 * which Awake looks up, so that object must exist before this panel wakes.
 */
using UnityEngine;

public class PowerUpsManagementScr : MonoBehaviour 
{
	public UIButton powerupButton;
	public GameObject getCoinsHud;
	public GameObject mainMenuHud;
	private	VirtualStore virtualStore;
	
	private GameObject gameManager;
	
	public UILabel magnetCoinsLabel;
	public UILabel shiledCoinsLabel;
	public UILabel boostCoinsLabel;
	public UILabel multiplierCoinsLabel;
	public UILabel totalCoinsLabel;
	public UISlider magnetProgressbar;
	public UISlider shiledProgressbar;
	public UISlider boostProgressbar;
	public UISlider multiplierProgressbar;
	
	private int magnetLevel;
	private int shielLevel;
	private int boostLevel;
	private int multiplierLevel;
	
	public GameObject magnetCoinSprite;
	public GameObject shieldCoinSprite;
	public GameObject boostCoinSprite;
	public GameObject multiplierCoinSprite;
	
	private bool isPurchaseSucessfull;
	
	// Use this for initialization
	void Awake()
	{
		gameManager= GameObject.Find ("GameManager");
		virtualStore=gameManager.GetComponent<VirtualStore>();
	}
	
	void OnEnable()
	{
		SetMagnetElements();
		SetShieldElements();
		SetBoostElements();
		SetMultiplierElements();
		totalCoinsLabel.text = PlayerPrefs.GetInt("Coins").ToString();
	}
	
	void Update ()
	{
		// Escape closes the get-coins panel when it is open; otherwise it loads the game scene.
		if (Input.GetKeyDown (KeyCode.Escape))
		{
			if (getCoinsHud.active == false)
			{
				Application.LoadLevel("UnicornGame");
			} else
			{
				getCoinsHud.SetActiveRecursively(false);
			}
			
			
		}
	}
	
	//knows the value of the progressbar according to powerup level
	
	float progressBarValue(int level)
	{
		// Levels 0 to 5 step up by 0.16, and level 6 gives 1.0. Any other level, including a
		// negative one, falls to the default of 1.0.
		switch(level)
		{
		case 0:
			return 0.0f;
			
		case 1:
			return 0.16f;
			
		case 2:
			return 0.32f;
			
		case 3:
			return 0.48f;
			
		case 4:
			return 0.64f;

		case 5:
			return 0.8f;

		case 6:
			return 1.0f;

		default:
			return 1.0f;
		}
			
	} 
			
	/// <summary>
	/// ////////////////////method to check if magnet/shield/boost/ multiplier can be upgraded////////////////
	/// </summary>
	
		
	void MagnetUpgradebtnClick()
	{
		// Only a successful purchase leads to rereading the level and the coin total from
		// PlayerPrefs. After a failure the screen stays as it is.
		isPurchaseSucessfull=virtualStore.PurchaseMagnet();
		
		
		if (isPurchaseSucessfull==true)
		{
			SetMagnetElements();
			totalCoinsLabel.text = PlayerPrefs.GetInt("Coins").ToString();
		}
	}
	
	void ShiledUpgradebtnClick()
	{
		isPurchaseSucessfull=virtualStore.PurchaseSheild();
		
		
		if (isPurchaseSucessfull==true)
		{
			SetShieldElements();
			totalCoinsLabel.text = PlayerPrefs.GetInt("Coins").ToString();
		}
	}
	
	void BoostUpgradebtnClick()
	{
		isPurchaseSucessfull=virtualStore.PurchaseBoost();
		
		if (isPurchaseSucessfull==true)
		{
			SetBoostElements();
			totalCoinsLabel.text = PlayerPrefs.GetInt("Coins").ToString();
		}
	}
	
	void MultiplierUpgradebtnClick()
	{
		isPurchaseSucessfull=virtualStore.PurchaseMultiplier();
		
		if (isPurchaseSucessfull==true)
		{
			SetMultiplierElements();
			totalCoinsLabel.text = PlayerPrefs.GetInt("Coins").ToString();
		}
	}
	
	// method to set the required coins text, the coin sprite and the progressbar of each powerup
	
	void SetMagnetElements()
	{
		magnetLevel=PlayerPrefs.GetInt("MagnetLevel");
		// Level 6 is the top level, so the cost text is cleared and the coin sprite hidden. Below
		// it, the cost comes from GetRequiredCoins for the current level.
		if (magnetLevel == 6) 
		{
			magnetCoinsLabel.text=string.Empty;
			magnetCoinSprite.SetActiveRecursively(false);
		}
		else
		{
			magnetCoinsLabel.text=virtualStore.GetRequiredCoins(magnetLevel).ToString();
		}
		
		// For example, level 3 sets the slider to 0.48.
		magnetProgressbar.sliderValue=progressBarValue(magnetLevel);
	}
	
	void SetShieldElements()
	{
		shielLevel=PlayerPrefs.GetInt("ShieldLevel");
		
		// The same level-6 rule is used here and for boost and multiplier.
		if (shielLevel == 6) 
		{
			shiledCoinsLabel.text=string.Empty;
			shieldCoinSprite.SetActiveRecursively(false);
		}
		else
		{
			shiledCoinsLabel.text=virtualStore.GetRequiredCoins(shielLevel).ToString();
		}
		
		shiledProgressbar.sliderValue=progressBarValue(shielLevel);
		
	}
	
	void SetBoostElements() 
	{
		boostLevel=PlayerPrefs.GetInt("BoostLevel");
		
		if (boostLevel == 6) 
		{
			boostCoinsLabel.text=string.Empty;
			boostCoinSprite.SetActiveRecursively(false);
		}
		else
		{
			boostCoinsLabel.text=virtualStore.GetRequiredCoins(boostLevel).ToString();
		}
		
		boostProgressbar.sliderValue=progressBarValue(boostLevel);
	}
	
	void SetMultiplierElements()
	{
		multiplierLevel=PlayerPrefs.GetInt("MultiplierLevel");
		
		if (multiplierLevel == 6) 
		{
			multiplierCoinsLabel.text=string.Empty;
			multiplierCoinSprite.SetActiveRecursively(false);
		}
		else
		{
			multiplierCoinsLabel.text=virtualStore.GetRequiredCoins(multiplierLevel).ToString();
		}
		
		multiplierProgressbar.sliderValue=progressBarValue(multiplierLevel);
	}
}
