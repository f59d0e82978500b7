using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts with empty PlayerPrefs and timeScale 1, and drives the scenes through the player's commands.
public abstract class GameTest
{
	protected readonly List<string> Log = new List<string>();

	protected GameTest()
	{
		Scenes.Register();
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
		AudioListener.volume = 1;
		Engine.Tilt(0);
		Engine.Output = Log.Add;
	}

	// Runs player commands; returns what the player printed for them.
	protected string Run(params string[] lines) => string.Join("\n", lines.Select(Commands.Run).Where(s => s != null));

	protected static GameObject Find(string name) => Engine.FindAll(name, true).First();
	protected static T Get<T>(string name) where T : class => Find(name).GetComponent<T>();
	protected static bool Active(string name) => Engine.FindAll(name, false).Any();
	protected static int Pref(string key) => PlayerPrefs.GetInt(key);

	// A player who has played before, with model 1 of every type in use and this Level stored.
	protected static void Stored(int level, int earning = 100)
	{
		foreach (var k in new[] { "Tractor", "Harvester", "Cultivator", "SeedDrill", "WaterTanker", "Sprayer", "Trolley", "FirstTime" }) PlayerPrefs.SetInt(k, 1);
		PlayerPrefs.SetInt("Level", level);
		PlayerPrefs.SetInt("TotalEarning", earning);
	}
}
