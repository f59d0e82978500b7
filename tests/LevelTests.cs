/*
 * Plays whole levels through the shared GameTest base: each test seeds PlayerPrefs, loads a scene,
 * sends player commands through Run and then checks objects found by path, their components,
 * PlayerPrefs values, Time.timeScale and the loaded scene. The helpers bundle repeated steps, so
 * Hitch joins an implement to the tractor and Drop cuts and lets go of one tree. Several expected
 * values come from the stub physics, for example the WheelCollider step that turns torque into
 * rpm.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : GameTest
{
	/// <summary>
	/// Looked up again on every use, so after a later load it finds the object anew instead of
	/// keeping an earlier one.
	/// </summary>
	static HudCameraScript Hud => Get<HudCameraScript>("HudCamera");

	/// <summary>
	/// Uses the enter command with the implement's MakeJoint and the object named Tractor Joint;
	/// the hitch tests then expect a joint on the implement connected to Tractor1's Rigidbody.
	/// </summary>
	void Hitch(string implement) => Run($"enter {implement}/MakeJoint \"Tractor Joint\"");

	/// <summary>
	/// One tree drop: Cut is held for 0.04 s, then Release is held for 0.04 s. The first test shows
	/// that Cut parents the tree to TreeCutter and Release unparents it.
	/// </summary>
	void Drop() => Run("down Cut", "wait 0.04", "up Cut", "down Release", "wait 0.04", "up Release");

	[Fact]
	public void Sixth_tree_dropped_clears_the_land_and_the_first_ok_goes_to_vehicle_selection()
	{
		Run("load \"Main Menu\"", "click Play", "wait 0.02", "click Help");
		Assert.True(Active("Objective 1") && !Active("Help Background"));
		Run("enter TreeCutter tree", "down Cut", "wait 0.04");
		Assert.Same(Find("TreeCutter").transform, Find("tree").transform.parent);
		Assert.Contains("Handheld.Vibrate", Log);
		Run("up Cut", "down Release", "wait 0.04", "up Release");
		Assert.Null(Find("tree").transform.parent);
		Assert.True(Active("Objective 3"));
		// With the drop above, this makes six, the count that clears the land;
		// Five_drops_pay_nothing checks that five do not.
		for (int i = 0; i < 5; i++) Drop();
		// The reward arrives between 7.5 and 8 seconds after the last drop: earnings still read
		// 100 at 7.5 and 200 half a second later.
		Run("wait 7.5");
		Assert.Equal(100, Pref("TotalEarning"));
		Run("wait 0.5");
		Assert.Equal(200, Pref("TotalEarning"));
		Assert.Equal(1, Pref("Level"));
		Assert.Equal(0, Time.timeScale);
		Run("click \"Land Clear/OK\"", "wait 0.02");
		Assert.Equal("Vehicle Selection", Engine.Scene);
		Assert.Equal(1, Pref("FirstTime"));
		Assert.DoesNotContain(Log, l => l.Contains("Exception"));
	}

	[Fact]
	public void Five_drops_pay_nothing()
	{
		Stored(0);
		Run("load Level1", "click Help", "enter TreeCutter tree");
		for (int i = 0; i < 5; i++) Drop();
		// Nine seconds is past the 8 s by which the sixth drop pays in the first test, so no
		// reward can still be pending.
		Run("wait 9");
		Assert.Equal(100, Pref("TotalEarning"));
		Assert.Equal(0, Pref("Level"));
		Assert.False(Active("Land Clear"));
	}

	[Fact]
	public void Race_steer_and_handbrake_drive_the_wheels()
	{
		Stored(1);
		Run("load Level2", "down Race", "down Left", "wait 1");
		var wheel = Get<WheelCollider>("Tractor1/Wheel 2");
		Assert.Equal(30, wheel.motorTorque);
		// The stub wheel step moves rpm toward 10 × 30 = 300 on each step, so after one second rpm
		// has risen past 100 but not reached 300.
		Assert.InRange(wheel.rpm, 100, 300);
		// Speed shows the integer part of rpm / 5. For example, rpm 191.3 gives 38.
		Assert.Equal(((int)(wheel.rpm / 5)).ToString(), Get<Text>("Speed").text);
		Assert.Equal(-25, Get<WheelCollider>("Tractor1/Wheel 0").steerAngle);
		Assert.True(Get<AudioSource>("Tractor1").pitch > 1.4f);
		Assert.NotEqual(0, Find("Tractor1/Wheel 4").transform.localEulerAngles.x);
		Run("up Race", "up Left", "down Handbrake", "wait 0.5");
		Assert.Equal(100, wheel.brakeTorque);
		// With brakeTorque 100, the stub removes 1000 × dt rpm per step and snaps to exactly 0
		// once what is left is no more than that.
		Assert.Equal(0, wheel.rpm);
		Assert.Equal(0, Get<WheelCollider>("Tractor1/Wheel 0").steerAngle);
		Run("up Handbrake", "wait 0.02");
		Assert.Equal(0, wheel.brakeTorque);
	}

	[Fact]
	public void Empty_tank_pauses_and_a_refuel_costs_50()
	{
		Stored(1);
		Run("load Level2", "wait 1");
		// Fuel counts down from 92. One second is taken as 50 ticks of 0.003, so 92 − 0.15 =
		// 91.85, checked to three decimals.
		Assert.Equal(92 - 50 * 0.003f, Hud.mytime, 3);
		Hud.mytime = 0.005f;
		// From 0.005, two ticks of 0.003 in 0.04 s take the tank below zero, which opens the Fuel
		// Dialogue and pauses the game.
		Run("wait 0.04");
		Assert.True(Active("Fuel Dialogue"));
		Assert.Equal(0, Time.timeScale);
		Run("click \"Fuel Dialogue/Yes\"");
		// Stored gave 100, so a refuel at 50 leaves 50 and refills mytime to the full 92.
		Assert.Equal(50, Pref("TotalEarning"));
		Assert.Equal(92, Hud.mytime);
		Assert.Equal(1, Time.timeScale);
		Assert.False(Active("Fuel Dialogue"));
	}

	[Fact]
	public void Refuel_without_50_shows_insufficient_cash_and_no_leaves()
	{
		// 30 is below the refuel price of 50, so Yes cannot pay and the earnings stay at 30.
		Stored(1, 30);
		Run("load Level2");
		Hud.mytime = 0;
		Run("wait 0.02", "click \"Fuel Dialogue/Yes\"");
		Assert.True(Active("Insufficient Cash"));
		Assert.Equal(30, Pref("TotalEarning"));
		Run("click \"Insufficient Cash/OK\"", "wait 0.02");
		Assert.Equal("Level Selection", Engine.Scene);
		// Leaving through Insufficient Cash OK, or through Fuel Dialogue No below, must undo the
		// pause that the empty tank set.
		Assert.Equal(1, Time.timeScale);
		Run("load Level2");
		Hud.mytime = 0;
		Run("wait 0.02", "click \"Fuel Dialogue/No\"", "wait 0.02");
		Assert.Equal("Level Selection", Engine.Scene);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void Options_set_tilt_sound_and_quit()
	{
		Stored(1);
		Run("load Level2", "click Options", "click Settings");
		Assert.True(Active("Settings Menu") && Active("Settings Back") && !Active("Options Menu"));
		Run("click Tilt", "tilt 0.4", "wait 0.02");
		Assert.Equal(1, Pref("Tilt"));
		Assert.False(Active("Left") || Active("Right"));
		Assert.Equal(10, Get<DriveScript>("Tractor1").steer, 3);
		Run("click Buttons", "click \"Sound On\"");
		Assert.Equal(0, Pref("Tilt"));
		Assert.True(Active("Left") && Active("Sound Off"));
		// The button named Sound On mutes: clicking it sets the volume to 0 and shows Sound Off,
		// and clicking that restores 1.
		Assert.Equal(0, AudioListener.volume);
		Run("click \"Sound Off\"", "click \"Settings Back\"", "click Resume");
		Assert.Equal(1, AudioListener.volume);
		Assert.False(Active("Option Background"));
		Run("click Options", "click Quit", "click \"Quit Dialogue/No\"");
		Assert.False(Active("Quit Dialogue"));
		Run("click Options", "click Quit", "click \"Quit Dialogue/Yes\"");
		Assert.True(Active("Loading"));
		Run("wait 2.02");
		Assert.Equal("Vehicle Selection", Engine.Scene);
	}

	[Fact]
	public void Camera_button_cycles_six_views_and_the_outside_camera_follows()
	{
		Stored(1);
		Run("load Level2");
		var follow = Get<SmoothFollowCSharp2>("OutSideCamera");
		Assert.Same(Find("Tractor1/CameraTarget").transform, follow.target);
		// Views in click order are 12/4 distance and height, then 8/3, then CameraTarget turned to
		// yaw 80, and the sixth is 2/15. The seventh click returns to 12.
		Assert.Equal((12f, 4f), (follow.distance, follow.height));
		Run("click Camera");
		Assert.Equal((8f, 3f), (follow.distance, follow.height));
		Run("click Camera");
		Assert.Equal(80, Find("Tractor1/CameraTarget").transform.localEulerAngles.y, 2);
		Run("click Camera", "click Camera", "click Camera");
		Assert.Equal((2f, 15f), (follow.distance, follow.height));
		Run("click Camera", "wait 1");
		Assert.Equal(12, follow.distance);
		var d = follow.transform.position - follow.target.position;
		// Zeroing y compares only the horizontal distance, which settles at 12 within one decimal
		// after a second of following.
		Assert.Equal(12, new Vector3(d.x, 0, d.z).magnitude, 1);
	}

	[Fact]
	public void Switch_vehicle_hands_drive_touch_and_camera_to_the_harvester()
	{
		Stored(1);
		Run("load Level2", "click \"Switch Vehicle\"", "down Race", "wait 0.5");
		Assert.Same(Find("Harvester1"), Hud.Vehicle);
		Assert.True(Get<DriveScript>("Harvester1").enabled && !Get<DriveScript>("Tractor1").enabled);
		// Only the driven vehicle is non-kinematic. The stub wheel step zeroes rpm on a kinematic
		// body, which is why Tractor1's wheel reads 0 while Race is held.
		Assert.True(Get<Rigidbody>("Tractor1").isKinematic && !Get<Rigidbody>("Harvester1").isKinematic);
		Assert.Same(Get<DriveScript>("Harvester1"), Get<TouchRace>("HudCamera").driveScript);
		Assert.Same(Find("Harvester1/CameraTarget").transform, Get<SmoothFollowCSharp2>("OutSideCamera").target);
		Assert.True(Get<WheelCollider>("Harvester1/Wheel 2").rpm > 0);
		Assert.Equal(0, Get<WheelCollider>("Tractor1/Wheel 2").rpm);
		Run("click \"Switch Vehicle\"");
		Assert.Same(Find("Tractor1"), Hud.Vehicle);
	}

	[Fact]
	public void Trolley_hitches_with_a_swing_limited_joint()
	{
		Stored(6);
		Run("load Level7", "wait 0.02");
		Hitch("Trolley");
		var joint = Get<CharacterJoint>("Trolley");
		Assert.Same(Get<Rigidbody>("Tractor1"), joint.connectedBody);
		Assert.Equal((50f, 50f), (joint.swing1Limit.limit, joint.swing2Limit.limit));
		var trolley = Find("Trolley").transform;
		Assert.True(trolley.GetChild(0).GetComponent<rotate_me>().enabled && trolley.GetChild(4).GetComponent<rotate_me>().enabled);
		Assert.False(Get<Rigidbody>("Trolley").isKinematic);
		// Hitching the trolley records it as the tractor's Machine with machineActive 1, advances
		// NextTarget to 2 and hides the guide arrow and both joint markers.
		Assert.Equal(("Trolley", 1), (Get<DriveScript>("Tractor1").Machine, Get<DriveScript>("Tractor1").machineActive));
		Assert.Equal(2, Pref("NextTarget"));
		Assert.False(Active("Guide Arrow") || Active("Trolley/MakeJoint") || Active("Tractor Joint"));
	}

	[Fact]
	public void Tool_on_the_land_starts_the_implement_and_leaving_stops_it()
	{
		Stored(2);
		Run("load Level3");
		Hitch("seeddril");
		Run("enter Tractor1 Land");
		Assert.True(Active("Tool") && !Active("Tractor1/Arrow"));
		Run("click Tool", "down Race", "wait 0.5");
		var skid = Get<SkidSound>("seeddril/WheelCollider");
		var particles = Get<ParticleEmitter>("seeddril/Particles");
		Assert.True(Active("Tool Pressed") && skid.skidding == 1 && skid.setSkid && particles.emit);
		Run("slip seeddril/WheelCollider 0.3", "wait 0.04");
		// After a slip of 0.3 on that wheel collider, the skid mark's mesh holds 4 vertices.
		Assert.Equal(4, Get<MeshFilter>("Mark is here").mesh.vertices.Length);
		Run("up Race", "down Handbrake", "wait 1");
		Assert.False(particles.emit);
		Run("exit Tractor1 Land");
		Assert.False(Active("Tool") || Active("Tool Pressed"));
		Assert.Equal((0, 0), (skid.skidding, Get<DriveScript>("Tractor1").controlBtnPressed));
	}

	/// <summary>
	/// Each row gives the stored Level, the implement to hitch, its reward, the sign shown when
	/// done and the plants still active afterwards. Only the sprayer row leaves 600.
	/// </summary>
	[Theory]
	[InlineData(1, "Cultivator", 150, "Land Cultivated", 99)]
	[InlineData(2, "seeddril", 100, "Seeds Sown", 99)]
	[InlineData(3, "water_tanker", 50, "Field Watered", 99)]
	[InlineData(4, "Sprayer", 150, "Crop Sprayed", 600)]
	public void The_plant_after_500_finishes_the_task_and_pays(int level, string implement, int reward, string sign, int plantsLeft)
	{
		Stored(level);
		Run($"load Level{level + 1}");
		Hitch(implement);
		Run("enter Tractor1 Land", "click Tool", "enter Tractor1 plant 500");
		// After 500 plants the field reads 99 percent and the level has not advanced; the 501st
		// plant finishes it.
		Assert.Equal("99", Get<Text>("Percentage").text);
		Assert.Equal(level, Pref("Level"));
		Run("enter Tractor1 plant");
		Assert.Equal(level + 1, Pref("Level"));
		// For example, level 1 stores Level 2 and earnings of 100 + 150 = 250.
		Assert.Equal(100 + reward, Pref("TotalEarning"));
		Assert.Equal(implement == "water_tanker" ? 1 : 0, Pref("Watered"));
		Assert.Equal(plantsLeft, Engine.FindAll("plant", false).Count());
		Assert.True(Active(sign));
		Assert.Equal(0, Time.timeScale);
		// A plant touched in the same physics step counts once the game resumes, but ends no task.
		Run("enter Tractor1 plant", $"click \"{sign}/OK\"", "wait 0.02");
		Assert.Equal("Level Selection", Engine.Scene);
		Assert.Equal((level + 1, 100 + reward), (Pref("Level"), Pref("TotalEarning")));
	}

	[Fact]
	public void Hook_unhitches_and_three_seconds_later_the_implement_can_hitch_again()
	{
		Stored(1);
		Run("load Level2");
		Hitch("Cultivator");
		Run("enter Tractor1 Land", "click Tool", "click Hook", "wait 0.02");
		Assert.Null(Get<FixedJoint>("Cultivator"));
		Assert.True(Get<Rigidbody>("Cultivator").isKinematic);
		Assert.False(Active("Hook") || Active("Tool Pressed") || Get<ParticleEmitter>("Cultivator/Particles").emit);
		Run("wait 3");
		// Three seconds after unhitching, both joint markers are back and Machine is empty, so the
		// same Hitch works again.
		Assert.True(Active("Cultivator/MakeJoint") && Active("Tractor1/Tractor Joint"));
		Assert.Equal("", Get<DriveScript>("Tractor1").Machine);
		Hitch("Cultivator");
		Assert.NotNull(Get<FixedJoint>("Cultivator"));
	}

	[Fact]
	public void Harvest_then_load_the_trolley_then_store_it()
	{
		Stored(5);
		Run("load Level6");
		Assert.Same(Find("Harvester1"), Hud.Vehicle);
		// Harvesting 501 plants pays 200 over the stored 100. Unlike the other tasks, it does not
		// pause the game, and it hands control to Tractor1.
		Run("enter Harvester1 Land", "click Tool", "enter Harvester1 plant 501");
		Assert.Equal(300, Pref("TotalEarning"));
		Assert.True(Active("Harvester1/Crop Loading Point") && Active("Crop Harvested"));
		Assert.False(Active("Harvester1/Particles") || Active("Land"));
		Assert.Equal(1, Time.timeScale);
		Assert.Same(Find("Tractor1"), Hud.Vehicle);
		Hitch("Trolley");
		Run("enter Tractor1 \"Crop Loading Point\"");
		Assert.True(Get<Rigidbody>("Tractor1").isKinematic);
		Assert.Equal(("Crop", "fillingwheat"), (Get<Animation>("Harvester1/crop").played, Get<Animation>("Trolley/wheat").played));
		// Loading at the Crop Loading Point takes about 15 seconds: EndPoint is still hidden at
		// 14.9 and shown by 15.1, when the tractor is free to move again.
		Run("wait 14.9");
		Assert.False(Active("EndPoint"));
		Run("wait 0.2");
		Assert.True(Active("EndPoint") && !Get<Rigidbody>("Tractor1").isKinematic);
		Assert.False(Active("Harvester1/Crop Loading Point") || Active("Harvester1/crop/Crop Load"));
		Run("enter Tractor1 EndPoint");
		Assert.Equal("trolleylift", Get<Animation>("Trolley/Body").played);
		Assert.True(Active("Trolley/Body/Crop") && !Active("Trolley/wheat"));
		Run("wait 5.02");
		// Unloading at the EndPoint takes about five seconds, then stores Level 6 and returns to
		// Level Selection.
		Assert.Equal(6, Pref("Level"));
		Assert.Equal("Level Selection", Engine.Scene);
	}

	[Fact]
	public void Silo_fills_the_trolley_and_the_end_point_sells_the_crop()
	{
		Stored(6);
		Run("load Level7");
		Hitch("Trolley");
		Run("enter Tractor1 \"Silo Point\"");
		Assert.True(Active("Silo Point/Crop") && Get<Rigidbody>("Tractor1").isKinematic);
		// The silo also needs about 15 seconds to fill the trolley before its point is hidden.
		Run("wait 15.02");
		Assert.False(Active("Silo Point"));
		Run("enter Tractor1 EndPoint", "wait 5.02");
		Assert.Equal(300, Pref("TotalEarning"));
		Assert.True(Active("Crop Sold"));
		// After this final sale, Level reads 0 rather than 7, while earnings rise by 200 to 300.
		Assert.Equal(0, Pref("Level"));
	}

	[Fact]
	public void Goal_camera_looks_at_the_implement_in_use_then_at_the_land()
	{
		Stored(1);
		PlayerPrefs.SetInt("Cultivator", 2);
		Run("load Level2", "wait 0.02");
		var goal = Get<FollowTarget>("Goal Camera");
		// Cultivator model 2 is stored and the camera looks at cultivators[1], so the stored model
		// number is one above the array index.
		Assert.Same(Hud.cultivators[1].transform, goal.target);
		Hitch("Cultivator");
		Run("wait 0.02");
		Assert.Same(Find("Land").transform, goal.target);
		Stored(5);
		Run("load Level6", "wait 0.02");
		var goal2 = Get<FollowTarget2>("Goal Camera");
		Assert.Same(Hud.trolley[0].transform, goal2.target);
		Hitch("Trolley");
		Run("wait 0.02");
		Assert.Same(Find("Harvester1").transform, goal2.target);
	}

	[Fact]
	public void Plants_grow_to_full_height_in_20_seconds_only_in_a_watered_field()
	{
		Stored(4);
		Run("load Level5", "wait 1");
		// Without Watered set nothing grows, and the height stays 0 after a second.
		Assert.Equal(0, Get<plantGrowingScript>("plant").height);
		PlayerPrefs.SetInt("Watered", 1);
		Run("load Level5", "wait 10");
		// Reloading with Watered set restarts the plant, which reaches half height at 10 s and
		// full height by 21 s.
		Assert.Equal(0.5f, Find("plant").transform.localScale.y, 2);
		Run("wait 11");
		Assert.Equal(1f, Find("plant").transform.localScale.y, 2);
	}
}
