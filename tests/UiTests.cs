/*
 * Checks smaller UI parts: the graphics choice, the house ad's switches, and the high-score
 * bounce. It also checks the viewport camera's size, a child that follows its panel, and the
 * inventory example scene.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class UiTests
{
	[Fact]
	public void Graphics_TheSavedChoiceSetsTogglesAndBackgroundAndAChangeIsSaved()
	{
		Play.Start("UnicornGame", () => PlayerPrefs.SetInt("GraphicsSettings", 1));
		Assert.True(Play.Get<Toggle>("HighToggle").isOn);
		Assert.False(Play.Get<Toggle>("LowToggle").isOn);
		Assert.True(Play.Active("BackgroundHigh"));
		Assert.False(Play.Active("BackgroundLow"));
		Play.Do("click GraphicsSettings ChangeSettings Medium");
		// Medium is not a handled choice: the call is logged as failed and the saved value stays
		// 1, the high setting.
		Assert.True(Play.Logged("Error: Failed to call function ChangeSettings"));
		Assert.Equal(1, PlayerPrefs.GetInt("GraphicsSettings"));
		Play.Do("click GraphicsSettings ChangeSettings Low");
		Assert.Equal(0, PlayerPrefs.GetInt("GraphicsSettings"));
		Assert.True(Play.Active("BackgroundLow"));
		Assert.False(Play.Active("BackgroundHigh"));
		// Low saves 0, shows the low background and makes it the camera follow's background.
		Assert.Equal(GameObject.Find("BackgroundLow").transform, Object.FindObjectOfType<CameraFollow>().bgTransform);
	}

	[Fact]
	public void SmallParts_HouseAdEnablerBounceAndViewport()
	{
		Play.Start("UnicornGame");
		Play.Do("click housead Disable");
		Assert.False(Play.Get<Image>("housead").enabled);
		Assert.False(Play.Get<Button>("housead").interactable);
		Play.Do("click housead Enable");
		Assert.True(Play.Get<Image>("housead").enabled);
		Assert.True(Play.Get<Button>("housead").interactable);
		GameObject inactive = new GameObject("InactiveHousead");
		inactive.SetActive(false);
		inactive.AddComponent<Image>();
		inactive.AddComponent<Button>();
		// Disable works on an inactive object too.
		inactive.AddComponent<HouseAdEnabler>().Disable();
		Assert.False(inactive.GetComponent<Image>().enabled);

		ClickManager click = Object.FindObjectOfType<ClickManager>();
		click.gameOverHud.SetActive(true);
		click.displayHighScore.SetActive(true);
		// Tracks the largest scale during 4.5 s of bounce. It must peak between 1.1 and 2, then
		// rest near 1 without further change.
		float highest = 0f;
		for (int i = 0; i < 45; i++)
		{
			Play.Do("wait 0.1");
			highest = System.Math.Max(highest, click.displayHighScore.transform.localScale.x);
		}
		float late = click.displayHighScore.transform.localScale.x;
		Play.Do("wait 1");
		Assert.InRange(highest, 1.1f, 2f);
		Assert.InRange(late, 0.95f, 1.05f);
		Assert.Equal(late, click.displayHighScore.transform.localScale.x);

		Play.Do("wait 0.1");
		Camera viewport = Play.Get<Camera>("ViewportCamera");
		// The markers are 4 by 2 units apart; the main camera shows 10 units over the 720 pixels.
		Assert.Equal(2f * 72f / 720f, viewport.rect.height, 3);
		Assert.Equal(4f * 72f / 1280f, viewport.rect.width, 3);
		Assert.Equal(viewport.rect.height, viewport.orthographicSize, 3);
	}

	[Fact]
	public void Enabler_AppliesItsListsOnEnableAndDisable()
	{
		Play.Start("UnicornGame");
		GameObject over = Object.FindObjectOfType<ClickManager>().gameOverHud;
		GameObject share = over.transform.FindChild("ShareButtons").gameObject;
		over.SetActive(true);
		// ShareButtons turns on and off with the game-over panel.
		Assert.True(share.activeSelf);
		over.SetActive(false);
		Assert.False(share.activeSelf);
	}

	[Fact]
	public void NguiExamples_EquipItemsAndEquipRandomItem()
	{
		Play.Start("Examples");
		InvEquipment equipment = Play.Get<InvEquipment>("Hero");
		Assert.Equal("Sword", equipment.equippedItems[0].baseItem.name);
		Assert.Equal(3, equipment.equippedItems[0].itemLevel);
		// Hero starts with a level 3 Sword, ID 99 is reported as unresolved, and EquipItems is
		// gone after start.
		Assert.True(Play.Logged("Can't resolve the item ID of 99"));
		Assert.Null(equipment.GetComponent<EquipItems>());

		for (int i = 0; i < 10; i++)
			Play.Do("click Button OnClick");
		// Ten clicks equip random items, after which the shield slot at Slot.Shield - 1 holds a
		// Buckler of level 1 to 9.
		InvGameItem buckler = equipment.equippedItems[(int)InvBaseItem.Slot.Shield - 1];
		Assert.Equal("Buckler", buckler.baseItem.name);
		Assert.InRange(buckler.itemLevel, 1, 9);
	}
}
