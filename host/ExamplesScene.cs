using UnityEngine;
using static SceneKit;

/// <summary>
/// The kits' examples: TestLoadingScreen's two buttons on a loading screen whose ad handler is FakeAd,
/// and NGUI's inventory examples, a hero whose items EquipItems equips and a button that equips a
/// random item of the database.
/// </summary>
public static class ExamplesScene
{
	public static void Build()
	{
		GameObject loadingScreen = SplashScene.BuildLoadingScreen();
		FakeAd fakeAd = loadingScreen.AddComponent<FakeAd>();
		fakeAd.AdCanvas = Obj("AdCanvas", loadingScreen.transform, false);
		TestLoadingScreen test = Obj("TestLoadingScreen").AddComponent<TestLoadingScreen>();
		test.LoadingScreen = loadingScreen.GetComponent<LoadingScreen>();
		test.Name = "UnicornGame";

		InvDatabase database = Obj("Database").AddComponent<InvDatabase>();
		database.items.Add(new InvBaseItem { id = 1, name = "Sword", slot = InvBaseItem.Slot.Weapon, minItemLevel = 3, maxItemLevel = 3 });
		database.items.Add(new InvBaseItem { id = 2, name = "Buckler", slot = InvBaseItem.Slot.Shield, minItemLevel = 1, maxItemLevel = 9 });
		database.items.Add(new InvBaseItem { id = 3, name = "Leather Boots", slot = InvBaseItem.Slot.Boots, minItemLevel = 2, maxItemLevel = 6 });

		GameObject hero = Obj("Hero");
		InvEquipment equipment = hero.AddComponent<InvEquipment>();
		hero.AddComponent<EquipItems>().itemIDs = new[] { 1, 99 };
		Obj("Button").AddComponent<EquipRandomItem>().equipment = equipment;
	}
}
