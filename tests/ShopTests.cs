/*
 * Tests for the bus shop and level picker: each drives a scene with click and frame commands, then
 * checks what GameObject.Find returns, PlayerPrefs, the scene name and captured output.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShopTests : Play
{
	[Fact]
	public void Browse()
	{
		// One step right shows locked Bus6 priced 1000; two steps left from there reach a bus
		// priced 5000.
		Do("load BusSelection", "click BusSelection RightButtonClicked");
		Assert.True(Shown("Bus6") && !Shown("Bus5") && Shown("locked") && Shown("Buy"));
		Assert.Equal("1000 XPs", C<Text>("BusPrice").text);
		Do("click BusSelection LeftButtonClicked");
		Assert.True(Shown("Bus5") && !Shown("locked") && !Shown("Buy"));
		Do("click BusSelection LeftButtonClicked");
		Assert.Equal("5000 XPs", C<Text>("BusPrice").text);
		Assert.False(Shown("Bus5"));
		Do("click BusSelection RightButtonClicked");
		Assert.True(Shown("Bus5"));
		Do("click BusSelection LeftButtonClicked", "click BusSelection LeftButtonClicked", "click BusSelection LeftButtonClicked");
		Assert.True(Shown("Bus8"));
	}

	[Fact]
	public void Buy()
	{
		// 1500 minus the 1000 price leaves 500 in UserCash and in the Cash text, and Bus2Status
		// becomes 1.
		PlayerPrefs.SetInt("UserCash", 1500);
		Do("load BusSelection", "click BusSelection RightButtonClicked", "click BusSelection BuyButtonClicked");
		Assert.True(Shown("BuyDialog") && !Shown("Left"));
		Do("click BusSelection YesButtonClickedBuyDialog");
		Assert.Equal((1, 500, "500"), (Pref("Bus2Status"), Pref("UserCash"), C<Text>("Cash").text));
		Assert.True(!Shown("BuyDialog") && Shown("Left"));
	}

	[Fact]
	public void BuyingNeedsEnoughCashAndCanBeCancelled()
	{
		// 1999 falls short for the bus two steps right, but one step right opens the buy dialog,
		// and No changes no prefs.
		PlayerPrefs.SetInt("UserCash", 1999);
		Do("load BusSelection", "click BusSelection RightButtonClicked", "click BusSelection RightButtonClicked", "click BusSelection BuyButtonClicked");
		Assert.True(Shown("NotEnoughCashDialog") && !Shown("BuyDialog"));
		Do("click BusSelection OkButtonNotEnoughCash");
		Assert.True(!Shown("NotEnoughCashDialog") && Shown("Buy") && Shown("Left"));
		Do("click BusSelection LeftButtonClicked", "click BusSelection BuyButtonClicked", "click BusSelection NoButtonClickedBuyDialog");
		Assert.True(!Shown("BuyDialog") && Shown("Buy"));
		Assert.Equal((0, 1999), (Pref("Bus2Status"), Pref("UserCash")));
	}

	[Fact]
	public void Select()
	{
		// Owning Bus6 makes the bus one step left selectable as 6; the starting bus selects as 1
		// with no status set.
		PlayerPrefs.SetInt("Bus6Status", 1);
		Do("load BusSelection", "click BusSelection LeftButtonClicked", "click BusSelection SelectButtonClicked");
		Assert.Equal((6, "LevelSelection"), (Pref("SelectedBus"), Engine.SceneName));
		Do("load BusSelection", "click BusSelection SelectButtonClicked");
		Assert.Equal((1, "LevelSelection"), (Pref("SelectedBus"), Engine.SceneName));
	}

	[Fact]
	public void SelectingABusNotOwnedOpensTheBuyFlow()
	{
		Do("load BusSelection", "click BusSelection RightButtonClicked", "click BusSelection SelectButtonClicked");
		// SelectedBus reads 0 because it was never set; with no cash, the select opens the
		// not-enough-cash dialog instead.
		Assert.Equal(("BusSelection", 0), (Engine.SceneName, Pref("SelectedBus")));
		Assert.True(Shown("NotEnoughCashDialog"));
	}

	[Fact]
	public void UnlockEverything()
	{
		// The first click changes no status; UnLockEveryThing then sets statuses 2 through 6 to 1.
		Do("load BusSelection", "click BusSelection RightButtonClicked", "click BusSelection unlockAllButtonClicked");
		Assert.Equal(0, Pref("Bus2Status"));
		Do("click BusSelection UnLockEveryThing");
		for (int bus = 2; bus <= 6; bus++) Assert.Equal(1, Pref("Bus" + bus + "Status"));
		Assert.False(Shown("Unlock") || Shown("locked") || Shown("Buy"));
	}

	[Fact]
	public void BackAndVideoButton()
	{
		// The video button shows only when the shop is reached from MainMenu.
		Do("load BusSelection", "frames 1");
		Assert.False(Shown("VideoButton"));
		Do("load MainMenu", "load BusSelection", "frames 1");
		Assert.True(Shown("VideoButton"));
		Do("click BusSelection BackButtonClicked");
		Assert.Equal("MainMenu", Engine.SceneName);
		Assert.Contains("ad shown", Said);
	}
}

public class LevelSelectionTests : Play
{
	[Fact]
	public void Locks()
	{
		// totalLevels 3 keeps levels up to 3 unlocked.
		PlayerPrefs.SetInt("totalLevels", 3);
		Do("load LevelSelection");
		Assert.False(Shown("Lock1") || Shown("Lock3"));
		Assert.True(Shown("Lock4") && Shown("Lock10"));
	}

	[Fact]
	public void PickALevel()
	{
		// Button argument 4 stores CurrentLevel 5; one frame later the interstitial runs and
		// Level5 loads.
		Do("load LevelSelection", "click LevelSelection LevelButtonClicked 4");
		Assert.Equal(5, Pref("CurrentLevel"));
		Assert.True(Shown("Pleasewait") && C<UnityEngine.UI.Image>("Loading").enabled);
		Do("frames 1");
		Assert.Contains("interstitial shown", Said);
		Assert.Equal("Level5", Engine.SceneName);
	}

	[Fact]
	public void Back()
	{
		// Back leads straight to MainMenu.
		Do("load LevelSelection", "click LevelSelection BackButtonClicked");
		Assert.Equal("MainMenu", Engine.SceneName);
	}
}
