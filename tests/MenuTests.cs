/*
 * Exercises the game's menu flow, from splash through main menu, vehicle selection and level
 * selection to game over, as xunit facts. Each fact seeds PlayerPrefs, then drives the game with
 * text commands passed to Run: loading a scene, clicking a named object or advancing time. It then
 * checks the current scene, stored prefs, which objects are active and the log. Prefs set before a
 * "load" act as the state that scene reads when it starts.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void Splash_loads_the_main_menu_after_ten_seconds()
	{
		// Splitting the wait into 9.9 and 0.2 seconds brackets the ten-second switch: at 9.9 the
		// splash must still be up, at 10.1 the menu.
		Run("load Splash", "wait 9.9");
		Assert.Equal("Splash", Engine.Scene);
		Run("wait 0.2");
		Assert.Equal("Main Menu", Engine.Scene);
	}

	[Fact]
	public void Main_menu_raises_a_balance_below_100_and_keeps_a_higher_one()
	{
		// 30 is below the floor, so loading the menu must raise it to exactly 100; the 250 seeded
		// later is above it and must stay unchanged.
		PlayerPrefs.SetInt("TotalEarning", 30);
		Run("load \"Main Menu\"");
		Assert.Equal(100, Pref("TotalEarning"));
		// -1 is Unity's SleepTimeout.NeverSleep value.
		Assert.Equal(-1, Screen.sleepTimeout);
		Assert.Contains("AdmobAd: interstitial requested", Log);
		PlayerPrefs.SetInt("TotalEarning", 250);
		Run("load \"Main Menu\"");
		Assert.Equal(250, Pref("TotalEarning"));
	}

	[Fact]
	public void Play_starts_tree_cutting_the_first_time_and_vehicle_selection_later()
	{
		// Level is seeded as 4 to show that Play resets it to 0 rather than keeping it; FirstTime
		// is unset here, and setting it to 1 later sends Play to vehicle selection instead.
		PlayerPrefs.SetInt("Level", 4);
		Run("load \"Main Menu\"", "click Play");
		// The scene has not changed right after the click; it switches only after a short wait.
		Assert.Equal("Main Menu", Engine.Scene);
		Run("wait 0.02");
		Assert.Equal("Level1", Engine.Scene);
		Assert.Equal(0, Pref("Level"));
		Assert.Equal(1, Pref("Trolley"));
		PlayerPrefs.SetInt("FirstTime", 1);
		Run("load \"Main Menu\"", "click Play", "wait 0.02");
		Assert.Equal("Vehicle Selection", Engine.Scene);
	}

	[Fact]
	public void Type_buttons_show_their_models_and_arrows_step_through_them()
	{
		Run("load \"Vehicle Selection\"", "click Harvesters", "wait 0.02");
		Assert.True(Active("Harvester 1") && Active("Harvester Icon 3") && Active("Harvester Specs 1"));
		Assert.False(Active("Tractor 1") || Active("Tractor Icon 1") || Active("Left"));
		Assert.Equal(0.5f, Get<Image>("Tractors").color.a);
		Assert.Equal(1f, Get<Image>("Harvesters").color.a);
		// Harvester 1 shows "00", and one Right step reaches harvester 2 at 600. The test expects
		// Right to be hidden on harvester 3 and, for cultivators, already on model 2.
		Assert.Equal("00", Get<Text>("Price").text);
		Run("click Right", "wait 0.02");
		Assert.Equal("600", Get<Text>("Price").text);
		Assert.True(Active("Left") && Active("Right") && Active("Harvester 2") && !Active("Harvester 1"));
		Run("click Right", "wait 0.02");
		Assert.False(Active("Right"));
		Run("click Cultivators", "wait 0.02", "click Right", "wait 0.02");
		Assert.False(Active("Right"));
		Assert.True(Active("Cultivator 2"));
	}

	[Fact]
	public void Buying_takes_the_price_only_when_the_balance_covers_it()
	{
		// 700 minus harvester 2's 600 leaves the 100 checked below; at that balance the next
		// model's purchase is refused and nothing is stored.
		PlayerPrefs.SetInt("TotalEarning", 700);
		Run("load \"Vehicle Selection\"", "click Harvesters", "click Right", "wait 0.02", "click Buy");
		Assert.True(Active("Unlock Dialogue"));
		Run("click No");
		Assert.False(Active("Unlock Dialogue"));
		Run("click Buy", "click Yes", "wait 0.02");
		Assert.Equal(100, Pref("TotalEarning"));
		Assert.Equal(1, Pref("Harvester2"));
		Assert.True(Active("Select") && !Active("Buy"));
		// A bought model's icon loses its active Lock child.
		Assert.False(Find("Harvester Icon 2").transform.FindChild("Lock").gameObject.activeSelf);

		Run("click Right", "wait 0.02", "click Buy", "click Yes");
		Assert.True(Active("Insufficient Cash"));
		Assert.Equal(100, Pref("TotalEarning"));
		Assert.Equal(0, Pref("Harvester3"));
		Run("click OK");
		Assert.False(Active("Insufficient Cash"));
	}

	[Fact]
	public void Select_stores_the_model_and_marks_its_icon_in_use()
	{
		// Seeding Sprayer2 as 1 marks model 2 as owned, so Select is offered in place of Buy.
		PlayerPrefs.SetInt("Sprayer2", 1);
		Run("load \"Vehicle Selection\"", "click Sprayers", "click Right", "wait 0.02", "click Select");
		Assert.Equal(2, Pref("Sprayer"));
		// Child 0 of each icon is the in-use marker, active only on the selected model.
		Assert.True(Find("Sprayer Icon 2").transform.GetChild(0).gameObject.activeSelf);
		Assert.False(Find("Sprayer Icon 1").transform.GetChild(0).gameObject.activeSelf);
	}

	[Fact]
	public void Next_shows_loading_then_the_interstitial_and_level_selection()
	{
		// Loading appears at once, but the scene changes after about two seconds, bracketed by the
		// 1.9 and 2.1 totals.
		Run("load \"Vehicle Selection\"", "click Next");
		Assert.True(Active("Loading"));
		Run("wait 1.9");
		Assert.Equal("Vehicle Selection", Engine.Scene);
		Run("wait 0.2");
		Assert.Equal("Level Selection", Engine.Scene);
		Assert.Contains("AdmobAd: interstitial shown", Log);
	}

	[Fact]
	public void Only_the_stored_level_can_be_chosen()
	{
		// The stored level maps to the scene named one higher: 2 loads Level3, as 0 loads Level1
		// and 4 loads Level5.
		PlayerPrefs.SetInt("Level", 2);
		Run("load \"Level Selection\"", "wait 0.1");
		Assert.False(Get<Button>("Cultivate").enabled);
		Assert.Equal(0.5f, Get<Image>("Cultivate").color.a);
		// Run reports a click on a disabled button with text starting "nothing happened".
		Assert.StartsWith("nothing happened", Run("click Cultivate"));
		Assert.False(Active("Loading"));
		Assert.True(Find("Cut Trees").transform.localScale.x > Find("Sell").transform.localScale.x);
		Run("click Sow");
		Assert.True(Active("Loading"));
		Run("wait 2.02");
		Assert.Equal("Level3", Engine.Scene);
		Run("load \"Level Selection\"", "click Back", "wait 0.02");
		Assert.Equal("Vehicle Selection", Engine.Scene);
	}

	[Fact]
	public void Completed_level_unlocks_the_next_asks_for_a_rating_and_pays()
	{
		// Completing level 3 must raise UnlockedLevel to 4 and add the earning, 100 + 150 = 250;
		// Next then stores 4 and loads Level5.
		foreach (var (k, v) in new[] { ("Level", 3), ("UnlockedLevel", 3), ("Earning", 150), ("Time", 42), ("TotalEarning", 100) }) PlayerPrefs.SetInt(k, v);
		PlayerPrefs.SetString("GameOver", "LevelComplete");
		Run("load \"Game Over\"", "wait 0.02");
		Assert.Equal(4, Pref("UnlockedLevel"));
		Assert.True(Active("Level Complete") && Active("Next") && Active("Rate Us") && !Active("Crash"));
		Assert.Equal(250, Pref("TotalEarning"));
		Assert.Equal(" $ 150", Get<Text>("Earning").text);
		Assert.Equal(" 42 Sec", Get<Text>("Time").text);
		Run("click Yes");
		Assert.Equal(1, Pref("RateUs"));
		Assert.Contains(Log, l => l.StartsWith("OpenURL: market://"));
		Run("click Next", "wait 0.02");
		Assert.Equal(4, Pref("Level"));
		Assert.Equal("Level5", Engine.Scene);
	}

	[Fact]
	public void Game_over_titles_follow_the_reason_and_restart_reloads_the_stored_level()
	{
		PlayerPrefs.SetString("GameOver", "Crash");
		Run("load \"Game Over\"", "wait 0.02");
		Assert.True(Active("Crash") && !Active("Time Up") && !Active("Next"));
		Run("click Restart", "wait 0.02");
		Assert.Equal("Level1", Engine.Scene);
		PlayerPrefs.SetString("GameOver", "TimeUp");
		// Time is frozen before the screen loads so that the check after Menu shows it restored to
		// 1.
		Time.timeScale = 0;
		Run("load \"Game Over\"", "wait 0.02");
		Assert.True(Active("Time Up"));
		Run("click Menu", "wait 0.02");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal("Main Menu", Engine.Scene);
	}

	[Fact]
	public void Screen_fit_scales_the_background_and_the_turntable_turns()
	{
		Run("load \"Main Menu\"", "wait 0.02");
		// The expected values fit a 1280 by 720 screen against an 800 by 480 reference: 400 ×
		// 1280/800 = 640, 240 × 720/480 = 360.
		Assert.Equal(0.6f * 1280 / 720, Find("Background").transform.localScale.x, 3);
		Assert.Equal(ScreenOrientation.LandscapeLeft, Screen.orientation);
		Assert.Equal(640, Utils.getX(400), 3);
		Assert.Equal(360, Utils.getY(240), 3);
		Run("load \"Vehicle Selection\"", "wait 1");
		// Ten degrees after one second means the turntable turns at about 10 degrees per second.
		Assert.Equal(10, Find("Turntable").transform.eulerAngles.y, 1);
	}
}
