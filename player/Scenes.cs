/*
 * Registers a builder for each scene name in Engine.Scenes and supplies the helpers every builder
 * uses. Obj creates a named object under an optional parent; Ui, Btn, Txt and Hold layer a
 * RectTransform, a button, a text or a press-and-release control onto it. Engine.Load runs the
 * registered builder, and because Awake is held back while building, the scripts' Awake and Start
 * run only after the whole scene exists. Each menu builder attaches its scene's script to a "Main
 * Camera" object, then assigns the created objects and handler methods to that script's fields.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

// The player's list of scenes, built in code with the objects their scripts look up or are handed.
public static partial class Scenes
{
	public static void Register()
	{
		// Splash is a single object carrying the splash script.
		Engine.Scenes["Splash"] = () => Obj("Splash").AddComponent<splash>();
		Engine.Scenes["Main Menu"] = MainMenuScene;
		Engine.Scenes["Vehicle Selection"] = VehicleSelectionScene;
		Engine.Scenes["Level Selection"] = LevelSelectionScene;
		Engine.Scenes["Game Over"] = GameOverScene;
		for (int i = 1; i <= 7; i++)
		{
			// The copy gives each lambda its own number; without it every lambda would capture the
			// shared loop variable and see its final value, 8.
			int scene = i;
			Engine.Scenes["Level" + i] = () => LevelScene(scene);
		}
	}

	public static GameObject Obj(string name, GameObject parent = null, bool active = true, params Type[] parts)
	{
		// The parts go to the constructor, so a RectTransform among them replaces the plain
		// Transform, and the other components exist before the object is parented or deactivated.
		var g = new GameObject(name, parts);
		if (parent)
		{
			// Authored at the parent's origin, as a child placed in the editor.
			g.transform.parent = parent.transform;
			// The parent setter keeps the world pose, which would leave the new child offset by
			// minus the parent's position; zeroing afterwards puts it at the parent's origin. A
			// child of Silo Point at (60, 0, 0) ends at world (60, 0, 0).
			g.transform.localPosition = Vector3.zero;
			g.transform.localRotation = Quaternion.identity;
		}
		// Activation comes last, after parenting; passing false keeps the object and anything
		// later built under it inactive.
		g.SetActive(active);
		return g;
	}

	/// <summary>
	/// The RectTransform is what show uses to tell UI objects apart.
	/// </summary>
	public static GameObject Ui(string name, GameObject parent = null, bool active = true) => Obj(name, parent, active, typeof(RectTransform));

	public static Button Btn(string name, GameObject parent, UnityAction click, bool active = true)
	{
		var g = Ui(name, parent, active);
		var b = g.AddComponent<Button>();
		// The Image is added as a separate component and stored in b.image, so callers can dim a
		// button through b.image.color, as Vehicle Selection does.
		b.image = g.AddComponent<Image>();
		b.onClick.AddListener(click);
		return b;
	}

	public static Text Txt(string name, GameObject parent, string text = "")
	{
		var t = Ui(name, parent).AddComponent<Text>();
		t.text = text;
		return t;
	}

	public static GameObject Hold(string name, GameObject parent, UnityAction down, UnityAction up)
	{
		// Hold controls carry no Button, so click cannot press them; they answer only to down and
		// up.
		var g = Ui(name, parent);
		var e = g.AddComponent<EventTrigger>();
		e.pointerDown.AddListener(down);
		e.pointerUp.AddListener(up);
		return g;
	}

	static void MainMenuScene()
	{
		var menu = Obj("Main Camera").AddComponent<MainMenu>();
		Btn("Play", null, menu.Play);
		var background = Obj("Background");
		background.AddComponent<SpriteRenderer>();
		background.AddComponent<Multires>();
	}

	static void VehicleSelectionScene()
	{
		var s = Obj("Main Camera").AddComponent<MachineSelection>();
		var turntable = Obj("Turntable");
		turntable.AddComponent<Rotate>();
		// Only Tractor 1's model and specs start active, and the same goes for every type's model
		// 1.
		GameObject[] Models(string type, int count) => Enumerable.Range(1, count).Select(i => Obj(type + " " + i, turntable, type == "Tractor" && i == 1)).ToArray();
		GameObject[] Specs(string type, int count) => Enumerable.Range(1, count).Select(i => Ui(type + " Specs " + i, null, type == "Tractor" && i == 1)).ToArray();
		GameObject[] Icons(string type, int count) => Enumerable.Range(1, count).Select(i =>
		{
			// Tractor icons all start active and the icons of the other types hidden; inside each
			// icon, In Use shows on icon 1 and Lock on every later one.
			var icon = Ui(type + " Icon " + i, null, type == "Tractor");
			Ui("In Use", icon, i == 1);
			Ui("Lock", icon, i > 1);
			return icon;
		}).ToArray();

		s.totalEarning = Txt("Total Earning", null);
		s.machinePrices = Txt("Price", null);
		var types = new (string name, UnityAction click)[] { ("Tractors", s.TractorButton), ("Harvesters", s.HarvesterButton), ("Cultivators", s.CultivatorButton),
			("Seed Drills", s.SeederButton), ("Water Tankers", s.WaterTankerButton), ("Sprayers", s.SprayerButton), ("Trailers", s.TrailerButton), ("Tree Cutter", s.TreeCutterButton) };
		s.machineButtons = types.Select(b => Btn(b.name, null, b.click)).ToArray();
		// Tractors is the only type button left at full alpha; the other seven start at alpha 0.5.
		foreach (var b in s.machineButtons.Skip(1)) b.image.color = new Color(1, 1, 1, 0.5f);
		s.tractors = Models("Tractor", 3); s.harvesters = Models("Harvester", 3); s.cultivaotrs = Models("Cultivator", 2); s.seeders = Models("Seed Drill", 2);
		s.waterTankers = Models("Water Tanker", 2); s.sprayers = Models("Sprayer", 2); s.trailers = Models("Trailer", 2);
		s.treeCutter = Obj("Tree Cutter 1", turntable, false);
		s.tractorIcons = Icons("Tractor", 3); s.harvesterIcons = Icons("Harvester", 3); s.cultivatorIcons = Icons("Cultivator", 2); s.seederIcons = Icons("Seed Drill", 2);
		s.waterTankerIcons = Icons("Water Tanker", 2); s.sprayerIcons = Icons("Sprayer", 2); s.trailerIcons = Icons("Trailer", 2);
		s.treeCutterIcon = Ui("Tree Cutter Icon", null, false);
		s.tractorSpecs = Specs("Tractor", 3); s.harvesterSpecs = Specs("Harvester", 3); s.cultivatorSpecs = Specs("Cultivator", 2); s.seederSpecs = Specs("Seed Drill", 2);
		s.waterTankerSpecs = Specs("Water Tanker", 2); s.sprayerSpecs = Specs("Sprayer", 2); s.trailerSpecs = Specs("Trailer", 2);
		s.treeCutterSpecs = Ui("Tree Cutter Specs", null, false);
		(s.tractor2Price, s.tractor3Price, s.harvester2Price, s.harvester3Price) = (500, 1000, 600, 1200);
		(s.cultivator2Price, s.seeder2Price, s.waterTanker2Price, s.sprayer2Price, s.trailer2Price) = (100, 250, 300, 350, 400);
		s.leftButton = Btn("Left", null, s.leftBtn).gameObject;
		s.rightButton = Btn("Right", null, s.rightBtn).gameObject;
		// Buy starts hidden and Select shown.
		s.buyBtn = Btn("Buy", null, s.BuyButton, false).gameObject;
		s.selectBtn = Btn("Select", null, s.SelectButton).gameObject;
		Btn("Next", null, s.NextButton);
		s.unlockDialogue = Ui("Unlock Dialogue", null, false);
		Btn("Yes", s.unlockDialogue, s.unlockDialogueYesBtn);
		Btn("No", s.unlockDialogue, s.unlockDialogueNoBtn);
		s.insufficientCashDialogue = Ui("Insufficient Cash", null, false);
		Btn("OK", s.insufficientCashDialogue, s.insufficientCashOKBtn);
		s.loading = Ui("Loading", null, false);
	}

	static void LevelSelectionScene()
	{
		var s = Obj("Main Camera").AddComponent<LevelSelection>();
		var panel = Ui("Levels", null);
		var snap = panel.AddComponent<ScrollRectSnap>();
		var levels = new (string name, UnityAction click)[] { ("Cut Trees", s.cutTreesBtn), ("Cultivate", s.cultivateBtn), ("Sow", s.sowBtn),
			("Water", s.waterBtn), ("Spray", s.sprayBtn), ("Harvest", s.harvestBtn), ("Sell", s.sellBtn) };
		s.levelButtons = levels.Select((l, i) =>
		{
			var b = Btn(l.name, panel, l.click);
			// Buttons keep the list order and sit 2 units apart along x within the panel: Sow, at
			// index 2, is at x 4.
			b.transform.localPosition = new Vector3(2 * i, 0, 0);
			// Each button's LevelSelectionButton is pointed back at the camera object that holds
			// LevelSelection.
			b.gameObject.AddComponent<LevelSelectionButton>().maincamera = s.gameObject;
			return b;
		}).ToArray();
		snap.panel = (RectTransform)panel.transform;
		snap.btn = s.levelButtons;
		snap.center = (RectTransform)Ui("Center", null).transform;
		(snap.width, snap.Height, snap.speed) = (1, 1, 10);
		s.loading = Ui("Loading", null, false);
		Btn("Back", null, s.BackButton);
	}

	static void GameOverScene()
	{
		var s = Obj("Main Camera").AddComponent<GameOver>();
		// Time Up, Crash, Level Complete, Next and the Rate Us dialog all start hidden, and the
		// Earning and Time texts start empty.
		s.timeUp = Ui("Time Up", null, false);
		s.crash = Ui("Crash", null, false);
		s.levelComplete = Ui("Level Complete", null, false);
		s.earningTxt = Txt("Earning", null);
		s.timeTxt = Txt("Time", null);
		s.mainMenuButton = Btn("Menu", null, s.MenuButton).gameObject;
		s.restartButton = Btn("Restart", null, s.RestartButton).gameObject;
		s.nextButton = Btn("Next", null, s.NextButton, false).gameObject;
		s.dialog = Ui("Rate Us", null, false);
		s.dialogYesButton = Btn("Yes", s.dialog, s.RateusYesBtn).gameObject;
		s.dialogNoButton = Btn("No", s.dialog, s.RateusNoBtn).gameObject;
		s.loading = Ui("Loading", null, false);
	}
}
