/*
 * Drives the car gallery through Host commands and checks the state line for the selected entry,
 * the prefs it saves, which textures are shown, and the levels and ads that the buttons and escape
 * trigger.
 */
using UnityEngine;
using Xunit;

public class GalleryTests : HostTest
{
	/// <summary>
	/// These strings follow the texture order built by Host.Gallery. On a locked entry, the lock,
	/// the disabled next image and the coins are shown.
	/// </summary>
	const string Unlocked = " lock_texture=hidden buy_texture=buy next_texture=next next_texture_dis=hidden car_coins=hidden ";
	const string Locked = " lock_texture=lock buy_texture=buy next_texture=hidden next_texture_dis=next_dis car_coins=coins ";

	[Fact]
	public void NextShowsALockedEntryAndPrevBackOntoEntry0StoresIt ()
	{
		// Clicking prev back onto entry 0 overwrites the stored car pref of 3 with 0.
		string state = Run ("scene gallery", "prefs car 3", "click next");
		Assert.Contains (" cur_car=1 car_gallery=car1" + Locked, state);
		state = Run ("click prev");
		Assert.Contains (" car=0 ", state);
		Assert.Contains (" cur_car=0 car_gallery=car0" + Unlocked, state);
	}

	[Fact]
	public void NextStopsAtTheLastEntry ()
	{
		Assert.Contains (" cur_car=4 car_gallery=car4 ", Run ("scene gallery", "click next", "click next", "click next", "click next", "click next"));
	}

	[Fact]
	public void BuyingEntry1SpendsTenThousandOfTheStartCoinsAndTheNextVisitKeepsTheBalance ()
	{
		string state = Run ("scene gallery", "click next", "click buy");
		Assert.Contains (" coins=10000 car=1 car_1=1 ", state);
		Assert.Contains (Unlocked, state);
		Assert.Contains (" coins=10000 car=1 car_1=1 ", Run ("scene gallery"));
	}

	[Fact]
	public void Entries2To4Cost10000And30000And40000AndAShortBuyChangesNothing ()
	{
		Assert.Contains (" coins=10000 car=2 car_1=0 car_2=1 ", Run ("scene gallery", "click next", "click next", "click buy"));
		// With 10000 coins left, entry 3 stays locked and no pref changes. Setting coins to
		// exactly 30000 then buys it and leaves 0.
		string state = Run ("click next", "click buy");
		Assert.Contains (" coins=10000 car=2 car_1=0 car_2=1 car_3=0 ", state);
		Assert.Contains (Locked, state);
		Assert.Contains (" coins=0 car=3 car_1=0 car_2=1 car_3=1 ", Run ("prefs coins 30000", "click buy"));
		Assert.Contains (" coins=0 car=4 car_1=0 car_2=1 car_3=1 car_4=1 ", Run ("click next", "prefs coins 40000", "click buy"));
	}

	[Fact]
	public void SelectSetsOnlyTheEntrysLevelMakesTheAdObjectAndLoadsGameplay ()
	{
		string state = Run ("scene gallery", "set Horse_Run.isLevel1 true", "click next", "click select");
		Assert.Contains ("level=GamePlayScene ", state);
		Assert.True (Horse_Run.isLevel2);
		Assert.False (Horse_Run.isLevel1 || Horse_Run.isLevel3 || Horse_Run.isLevel4);
		// The search uses GameObject.live because the clone made by Instantiate is not part of the
		// Host's scene.
		Assert.NotNull (GameObject.live.Find (gameObject => gameObject.name == "admobSelect(Clone)"));
	}

	[Fact]
	public void BackShowsAndLoadsAStartAppAdAndLoadsTheMenu ()
	{
		Assert.Contains ("level=MainMenu_3D_Scene ", Run ("scene gallery", "click back"));
		string printed = Printed ();
		Assert.Contains ("StartApp showed an ad", printed);
		Assert.Contains ("StartApp loads an ad", printed);
	}

	[Fact]
	public void EscapeLoadsTheMenuOnAndroidOnly ()
	{
		// HostTest starts each test on LinuxPlayer, so escape loads nothing until the platform is
		// Android.
		Assert.Contains ("level=- ", Run ("scene gallery", "key escape"));
		Assert.Contains ("level=MainMenu_3D_Scene ", Run ("platform Android", "key escape"));
	}
}
