/*
 * Builds one of the seven level scenes, scene n giving level n − 1. It makes a HUD camera whose
 * scripts receive every panel, button and hold control, three tractors, three harvesters, two of
 * each implement, the land with its plants, the silo and a goal camera. Scripts are wired by
 * assigning the created objects and their handler methods to their fields, so many objects are
 * shared between scripts. Level 0 adds the tree cutter with its controls and six trees, and the
 * trees become the goal camera's targets. Level 5 uses FollowTarget2; every other level takes its
 * goal targets from its implement set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// "Level1" .. "Level7": one builder. Level1 (stored Level 0) also holds the tree cutter and the trees.
public static partial class Scenes
{
	static void LevelScene(int scene)
	{
		// Level1..Level7 map to levels 0..6, so Level1 is level 0, the one with the trees, and
		// Level7 is level 6.
		int level = scene - 1;
		var hudCamera = Obj("HudCamera", null, true, typeof(Camera));
		var hud = hudCamera.AddComponent<HudCameraScript>();
		var touch = hudCamera.AddComponent<TouchRace>();
		// Every HUD control is created under the HUD camera, so its path reads HudCamera/name, for
		// example HudCamera/Options Menu/Resume.
		var ui = hudCamera;
		var outside = Obj("OutSideCamera", null, true, typeof(Camera));
		var follow = outside.AddComponent<SmoothFollowCSharp2>();
		hud.OutSideCamera = outside;
		hud.fuel = Ui("Fuel", ui).AddComponent<Image>();
		hud.TotalEarnig = Txt("Total Earning", ui);
		var percentage = Txt("Percentage", ui, "0");
		var speed = Txt("Speed", ui, "0");
		// Both tool buttons start inactive; index 0 calls MachineActivation and index 1
		// MachineDeactivation, and the same two objects go to landActivityController further down.
		hud.toolButtons = new[] { Btn("Tool", ui, hud.MachineActivation, false).gameObject, Btn("Tool Pressed", ui, hud.MachineDeactivation, false).gameObject };
		hud.hook = Btn("Hook", ui, hud.Hook).gameObject;
		// There are eight slots, but only 1, 2, 3, 4, 6 and 7 are filled. Each filled slot is an
		// inactive panel holding an OK button that calls taskOkBtn; slots 0 and 5 stay null.
		hud.taskCompleteSign = new GameObject[8];
		foreach (var (i, name) in new[] { (1, "Land Cultivated"), (2, "Seeds Sown"), (3, "Field Watered"), (4, "Crop Sprayed"), (6, "Crop Sold"), (7, "Crop Harvested") })
			Btn("OK", hud.taskCompleteSign[i] = Ui(name, ui, false), hud.taskOkBtn);
		hud.arrow = Btn("Arrow", ui, hud.arrowButton).gameObject;
		hud.leftBtn = Hold("Left", ui, touch.onPointerDownleftButton, touch.onPointerUpleftButton);
		hud.rightBtn = Hold("Right", ui, touch.onPointerDownRightButton, touch.onPointerUpRightButton);
		foreach (var g in new[] { hud.arrow, hud.leftBtn, hud.rightBtn }) g.AddComponent<Animation>();
		Hold("Race", ui, touch.onPointerDownRaceButton, touch.onPointerUpRaceButton);
		Hold("Brake", ui, touch.onPointerDownBrakeButton, touch.onPointerUpBrakeButton);
		Btn("Camera", ui, hud.switchCameraFunction);
		Btn("Switch Vehicle", ui, hud.setVehicleActive);
		Btn("Options", ui, hud.optionsButton);
		// The options background starts inactive and holds the options menu, which is active
		// inside it, plus the settings menu and the settings back button, which are inactive.
		// Nothing here shows until the background is turned on.
		hud.optionBackground = Ui("Option Background", ui, false);
		hud.optionsMenu = Ui("Options Menu", hud.optionBackground);
		Btn("Resume", hud.optionsMenu, hud.Resume);
		Btn("Settings", hud.optionsMenu, hud.settingButton);
		Btn("Quit", hud.optionsMenu, hud.Quit);
		hud.settingsMenu = Ui("Settings Menu", hud.optionBackground, false);
		hud.leftRightBtn = Btn("Buttons", hud.settingsMenu, hud.leftRightbuttons);
		hud.tiltbtn = Btn("Tilt", hud.settingsMenu, hud.tilt);
		hud.volumeOnBtn = Btn("Sound On", hud.settingsMenu, hud.soundOn).gameObject;
		hud.volumeOffBtn = Btn("Sound Off", hud.settingsMenu, hud.soundOff, false).gameObject;
		hud.settingBackBtn = Btn("Settings Back", hud.optionBackground, hud.settingsBackButton, false).gameObject;
		hud.quiteDialogue = Ui("Quit Dialogue", ui, false);
		Btn("Yes", hud.quiteDialogue, hud.quiteDialogueYesBtn);
		Btn("No", hud.quiteDialogue, hud.quiteDialogueNoBtn);
		hud.fuelDialogue = Ui("Fuel Dialogue", ui, false);
		Btn("Yes", hud.fuelDialogue, hud.FuelYesButton);
		Btn("No", hud.fuelDialogue, hud.FuelNoButton);
		hud.insufficientCash = Ui("Insufficient Cash", ui, false);
		Btn("OK", hud.insufficientCash, hud.OkButton);
		hud.loading = Ui("Loading", ui, false);

		// Only the clips' names are set; the same two clips go to every driver and to the tree
		// cutter.
		var ignition = new AudioClip { name = "ignition" };
		var idle = new AudioClip { name = "idle" };
		// Wheels 0-3 carry the WheelColliders; a tractor's child 9 is its "Tractor Joint".
		Transform[] Wheels(GameObject v, bool hitch) => Enumerable.Range(0, 10).Select(i =>
		{
			// The joint is made in the same pass, just before wheel 9. A tractor's children
			// therefore run Wheel 0–8, then Tractor Joint at index 9, then Wheel 9 at index 10. A
			// harvester's "crop" child is created first, which shifts its wheels to indices 1–10.
			if (hitch && i == 9) Obj("Tractor Joint", v, true, typeof(Collider));
			return Obj("Wheel " + i, v, true, i < 4 ? new[] { typeof(WheelCollider) } : new Type[0]).transform;
		}).ToArray();

		var vehicles = Obj("Vehicles");
		GameObject[] Drivers(string type) => Enumerable.Range(1, 3).Select(n =>
		{
			// Vehicles start inactive, with tractors at x −10 and harvesters at x +10, spaced 10
			// apart in z: Tractor2 sits at (−10, 0, 20) under Vehicles.
			var v = Obj(type + n, vehicles, false, typeof(Collider), typeof(AudioSource));
			v.transform.localPosition = new Vector3(type == "Tractor" ? -10 : 10, 0, 10 * n);
			v.AddComponent<Rigidbody>().mass = 2000;
			var d = v.AddComponent<DriveScript>();
			(d.percentageText, d.vehicleSpeed, d.ignition, d.idle) = (percentage, speed, ignition, idle);
			if (type == "Harvester") Obj("Crop Load", Obj("crop", v, true, typeof(Animation)));
			d.wheels = Wheels(v, type == "Tractor");
			if (type == "Harvester")
			{
				Obj("Particles", v, true, typeof(ParticleEmitter));
				Obj("Crop Loading Point", v, false, typeof(Collider));
			}
			Obj("CameraTarget", v);
			Obj("Arrow", v);
			return v;
		}).ToArray();
		var tractors = Drivers("Tractor");
		var harvesters = Drivers("Harvester");

		var skid = new Material { name = "Skid" };
		// Children in index order: wheel spinners (rotate_me, enabled on hitching) where MakeAJoint
		// looks for them, the other parts in between.
		GameObject[] Implements(string name, int[] spinners, params string[] parts) => Enumerable.Range(1, 2).Select(n =>
		{
			var m = Obj(name, vehicles, false);
			m.transform.localPosition = new Vector3(-20, 0, 10 * n);
			m.AddComponent<Rigidbody>().isKinematic = true;
			var queue = new Queue<string>(new[] { "MakeJoint", "Particles" }.Concat(parts));
			// Children are made one index at a time. An index listed in spinners becomes a Wheel;
			// otherwise the next queued part is used (MakeJoint, Particles, then the extra parts),
			// and once the queue is empty a Frame fills the gap. The loop stops when the queue is
			// empty and no spinner index is still ahead. Seed drill {1, 2}: MakeJoint, Wheel,
			// Wheel, Particles, WheelCollider. Water tanker {4, 5}: MakeJoint, Particles, Frame,
			// Frame, Wheel, Wheel.
			for (int i = 0; queue.Count > 0 || spinners.Any(s => s >= i); i++)
			{
				var part = spinners.Contains(i) ? "Wheel" : queue.Count > 0 ? queue.Dequeue() : "Frame";
				var child = Obj(part, m);
				if (part == "Wheel") child.AddComponent<rotate_me>().enabled = false;
				if (part == "Particles") child.AddComponent<ParticleEmitter>();
				if (part == "wheat") child.AddComponent<Animation>();
				if (part == "Body")
				{
					child.AddComponent<Animation>();
					Obj("Crop", child, false);
				}
				// Only a WheelCollider part gets a wheel collider, and its SkidSound shares the
				// one Skid material with all the others.
				if (part == "WheelCollider") child.AddComponent<WheelCollider>().gameObject.AddComponent<SkidSound>().skidMaterial = skid;
				if (part == "MakeJoint")
				{
					child.AddComponent<Collider>();
					var joint = child.AddComponent<MakeAJoint>();
					(joint.hook, joint.hudCamera) = (hud.hook, hudCamera);
				}
			}
			return m;
		}).ToArray();
		// Each list goes to two scripts at once, so both hold the very same vehicle objects.
		hud.Tractors = touch.vehicles = tractors;
		hud.Harvesters = touch.Harvester = harvesters;
		hud.cultivators = Implements("Cultivator", new int[0], "WheelCollider");
		hud.seedDrills = Implements("seeddril", new[] { 1, 2 }, "WheelCollider");
		hud.waterTankers = Implements("water_tanker", new[] { 4, 5 });
		hud.sprayer = Implements("Sprayer", new[] { 3, 4 });
		hud.trolley = Implements("Trolley", new[] { 0, 4 }, "wheat", "Body");
		var endPoint = Obj("EndPoint", vehicles, false, typeof(Collider));
		// FindChild also sees children of inactive objects, so every CameraTarget is found; index
		// n in each targets array belongs to vehicle n + 1.
		follow.CameraTargets = tractors.Select(t => t.transform.FindChild("CameraTarget").gameObject).ToArray();
		follow.harvesterTargets = harvesters.Select(t => t.transform.FindChild("CameraTarget").gameObject).ToArray();

		var land = hud.land = Obj("Land", null, true, typeof(Collider));
		land.transform.position = new Vector3(0, 0, 50);
		var activity = land.AddComponent<landActivityController>();
		// The stored Tractor choice is clamped to 1..3 and made 0-based, so a value of 0 picks
		// Tractor1 and 5 picks Tractor3.
		activity.vehicle = tractors[Math.Clamp(PlayerPrefs.GetInt("Tractor"), 1, 3) - 1];
		(activity.hudCameraObj, activity.toolBtn, activity.toolBtnPressed) = (hudCamera, hud.toolButtons[0], hud.toolButtons[1]);
		for (int i = 0; i < 600; i++)
		{
			var plant = Obj("plant", land, true, typeof(Collider), typeof(plantGrowingScript));
			plant.tag = "plants";
			// The 600 plants form a 30 by 20 grid one unit apart under Land (itself at z 50):
			// plant i sits at column i % 30 and row i / 30, so plant 31 is at local (1, 26.02, 1).
			plant.transform.localPosition = new Vector3(i % 30, 26.02f, i / 30);
		}
		var silo = Obj("Silo Point", null, true, typeof(Collider));
		silo.transform.position = new Vector3(60, 0, 0);
		Obj("Crop", silo, false);
		Obj("Guide Arrow").tag = "arrow";

		// goals stays null except on level 0, where the trees fill it before the goal camera picks
		// its targets.
		GameObject[] goals = null;
		if (level == 0)
		{
			// One tree cutter object is handed to four scripts' treeCutter fields.
			var cutter = hud.treeCutter = touch.treeCutter = follow.treeCutter = Obj("TreeCutter", null, true, typeof(Collider), typeof(AudioSource));
			cutter.AddComponent<Rigidbody>().mass = 2000;
			var t = cutter.AddComponent<TreeCutterDriveScript>();
			t.wheels = Wheels(cutter, false);
			(t.cutter, t.leftHolder, t.rightHolder) = (Obj("Cutter", cutter), Obj("Left Holder", cutter), Obj("Right Holder", cutter));
			Obj("CameraTarget", cutter);
			(t.vehicleSpeed, t.ignition, t.idle) = (speed, ignition, idle);
			t.helpBackground = Ui("Help Background", ui);
			Btn("Help", t.helpBackground, t.help);
			t.objectives = Enumerable.Range(1, 3).Select(i => Ui("Objective " + i, ui, false)).ToArray();
			t.landClearDialogue = Ui("Land Clear", ui, false);
			Btn("OK", t.landClearDialogue, hud.taskOkBtn);
			Hold("Cut", ui, t.onPointerDownCutBtn, t.onPointerUpCutBtn);
			Hold("Release", ui, t.OnPointerDownReleaseBtn, t.OnPointerUpReleaseBtn);
			// On level 0 the handbrake drives the tree cutter. The other levels make their
			// Handbrake in the else branch below, whose release lambda reads hud.driveScript only
			// at the moment of release.
			Hold("Handbrake", ui, t.applyBreak, t.releaseBreak);
			goals = Enumerable.Range(0, 6).Select(i =>
			{
				var tree = Obj("tree", null, true, typeof(CapsuleCollider));
				tree.AddComponent<Rigidbody>().isKinematic = true;
				// Six trees stand in a row at z 20, 5 apart, from x 0 to x 25.
				tree.transform.position = new Vector3(5 * i, 0, 20);
				return tree;
			}).ToArray();
		}
		else Hold("Handbrake", ui, hud.BusStopFunction, () => hud.driveScript.releaseBreak());

		var goal = Obj("Goal Camera", null, true, typeof(Camera));
		goal.transform.position = new Vector3(0, 30, -30);
		if (level == 5)
		{
			// Level 5 (Level6) gets FollowTarget2 with the two trolleys, the three harvesters and
			// the end point in place of a target list.
			var f = goal.AddComponent<FollowTarget2>();
			f.trolleyTargets = hud.trolley.Select(g => g.transform).ToArray();
			f.harvesterTargets = harvesters.Select(g => g.transform).ToArray();
			f.endPoint = endPoint.transform;
		}
		else
		{
			// Indexed by level, so level 2 picks the seed drills. Slots 0 and 5 are null: level 0
			// already has its trees in goals, so the ??= below never evaluates that slot, and
			// level 5 never reaches this branch.
			var implements = new[] { null, hud.cultivators, hud.seedDrills, hud.waterTankers, hud.sprayer, null, hud.trolley }[level];
			// Level 6 targets both trolleys, then the silo and the end point; levels 1–4 target
			// both implements, then the land, e.g. level 3 gets water_tanker, water_tanker, Land.
			goals ??= level == 6 ? implements.Concat(new[] { silo, endPoint }).ToArray() : implements.Append(land).ToArray();
			goal.AddComponent<FollowTarget>().Targets = goals.Select(g => g.transform).ToArray();
		}
	}
}
