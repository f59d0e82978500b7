/*
 * Splits one typed line into tokens and dispatches on the first token. The commands drive the
 * loaded scene through Engine: they load scenes, press buttons, advance time, report or end
 * contacts, set slip and tilt, and list the UI, an object's components or the stored prefs. Each
 * handler returns a message, or null when there is nothing to print beyond the game's own log.
 * Argument and format errors become the returned message, including a missing argument; any other
 * exception still propagates. Objects are looked up by name or by a trailing "a/b" path through
 * Engine.FindAll.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

// The player's typed commands; each returns what the player prints besides the game's own log lines.
public static class Commands
{
	public static string Run(string line)
	{
		// Tokens are runs of non-space characters, or the text between double quotes with the
		// quotes dropped, so names with spaces fit: click "Settings Back" gives [click, Settings
		// Back]. An unclosed quote fails the first alternative and stays inside a plain token.
		var t = Regex.Matches(line, "\"([^\"]*)\"|(\\S+)").Select(m => m.Groups[1].Success ? m.Groups[1].Value : m.Value).ToList();
		if (t.Count == 0) return null;
		// Reading past the end throws, and the catch below returns the message: "wait" alone gives
		// "'wait' needs more arguments".
		string Arg(int i) => i < t.Count ? t[i] : throw new ArgumentException($"'{t[0]}' needs more arguments");
		try
		{
			switch (t[0])
			{
				// Load leaves Time.timeScale alone, so this reset keeps a pause from the previous
				// scene out of the new one; at 0, Frame skips physics and deltaTime is 0.
				case "load": Time.timeScale = 1; Engine.Load(Arg(1)); return null;
				case "click": return Click(Arg(1));
				case "down": return Hold(Arg(1), true);
				case "up": return Hold(Arg(1), false);
				// Seconds become whole 0.02 s frames, rounded: wait 1 runs 50 frames, and wait
				// 0.001 runs none.
				case "wait": Engine.Run(Number(Arg(1))); return null;
				// The optional third token is how many matching colliders to touch, 1 if absent; a
				// token that is not an integer makes int.Parse throw a FormatException, whose
				// message is returned.
				case "enter": return Enter(Arg(1), Arg(2), t.Count > 3 ? int.Parse(t[3]) : 1);
				// Ends every reported contact between this object and objects matching the second
				// name or path; those that had entered get OnTriggerExit.
				case "exit": Engine.Untouch(Find(Arg(1)), Arg(2)); return null;
				case "slip": Engine.Slip(Find(Arg(1)).GetComponent<WheelCollider>() ?? throw new ArgumentException($"{t[1]} has no WheelCollider"), Number(Arg(2))); return null;
				case "tilt": Engine.Tilt(Number(Arg(1))); return null;
				case "show": return Show();
				case "inspect": return Inspect(Arg(1));
				case "prefs": return string.Join("\n", PlayerPrefs.store.Select(p => $"{p.Key} = {p.Value}"));
				default: return $"unknown command '{t[0]}' (load, click, down, up, wait, enter, exit, slip, tilt, show, inspect, prefs)";
			}
		}
		catch (Exception e) when (e is ArgumentException || e is FormatException) { return e.Message; }
	}

	/// <summary>
	/// Invariant culture makes a dot the decimal mark whatever the machine's locale; text that is
	/// not a number, such as "abc", throws FormatException.
	/// </summary>
	static float Number(string s) => float.Parse(s, CultureInfo.InvariantCulture);

	/// <summary>
	/// An active match wins over an inactive one, so inspect, enter, exit and slip still reach
	/// hidden objects such as the inactive vehicles; no match at all throws, and the throw becomes
	/// the reply.
	/// </summary>
	static GameObject Find(string name) =>
		Engine.FindAll(name, false).FirstOrDefault() ?? Engine.FindAll(name, true).FirstOrDefault() ?? throw new ArgumentException($"no object '{name}'");

	static string Click(string name)
	{
		// Only active objects are searched, and the first one carrying a Button is used; a Button
		// with enabled off is reported the same as no match.
		var b = Engine.FindAll(name, false).Select(g => g.GetComponent<Button>()).FirstOrDefault(b => b != null);
		if (b == null || !b.enabled) return $"nothing happened: '{name}' is not an active, enabled button";
		b.onClick.Invoke();
		return null;
	}

	static string Hold(string name, bool down)
	{
		// Hold buttons are the EventTrigger objects made by Scenes.Hold; down invokes their
		// pointerDown listeners and up their pointerUp ones.
		var e = Engine.FindAll(name, false).Select(g => g.GetComponent<EventTrigger>()).FirstOrDefault(e => e != null);
		if (e == null || !e.enabled) return $"nothing happened: '{name}' is not an active hold button";
		(down ? e.pointerDown : e.pointerUp).Invoke();
		return null;
	}

	static string Enter(string a, string b, int count)
	{
		var self = Find(a).GetComponent<Collider>() ?? throw new ArgumentException($"{a} has no collider");
		// The second name may match several active objects; up to count of those that have a
		// collider are touched, in scene order: enter Tractor1 plant 3 touches the first three
		// plants.
		var others = Engine.FindAll(b, false).Select(g => g.GetComponent<Collider>()).Where(c => c != null).Take(count).ToList();
		if (others.Count == 0) return $"no active object '{b}' with a collider";
		// Each contact reaches OnTriggerEnter at once while time runs, otherwise at the next
		// physics step.
		foreach (var o in others) Engine.Touch(self, o);
		return null;
	}

	// The scene's name, then each active UI object with its text; disabled buttons and dimmed images marked.
	static string Show()
	{
		var lines = new List<string> { "scene: " + Engine.Scene };
		// UI objects are those whose transform is a RectTransform, that is, objects made by Ui,
		// Btn, Txt or Hold; objects under an inactive parent are skipped.
		foreach (var g in Engine.objects.Where(g => g.activeInHierarchy && g.transform is RectTransform))
		{
			var s = "  " + g.name;
			if (g.GetComponent<Text>() is Text text) s += ": " + text.text;
			if (g.GetComponent<Button>() is Button b && !b.enabled) s += " [disabled]";
			if (g.GetComponent<Graphic>() is Graphic i && i.color.a < 1) s += " (dimmed)";
			lines.Add(s);
		}
		return string.Join("\n", lines);
	}

	static string Inspect(string name)
	{
		var g = Find(name);
		var t = g.transform;
		var lines = new List<string> {
			$"{g.name} ({(g.activeInHierarchy ? "active" : "inactive")}), parent {(t.parent ? t.parent.name : "none")}, tag {g.tag}",
			$"  position {t.position} rotation {t.eulerAngles} scale {t.localScale}" };
		foreach (var c in g.components.Where(c => !(c is Transform)))
		{
			var type = c.GetType();
			// Lists the public instance fields, then the public properties without index
			// parameters declared in the component's own assembly. Object and Component members
			// such as name and tag are left out, since they would repeat on every component.
			var values = type.GetFields(BindingFlags.Public | BindingFlags.Instance).Select(f => $"{f.Name} {Value(f.GetValue(c))}")
				.Concat(type.GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(p => p.DeclaringType.Assembly == type.Assembly && p.DeclaringType != typeof(UnityEngine.Object) && p.DeclaringType != typeof(Component) && p.GetIndexParameters().Length == 0)
					.Select(p => $"{p.Name} {Value(p.GetValue(c))}"));
			lines.Add($"  {type.Name}: {string.Join(", ", values)}");
		}
		return string.Join("\n", lines);
	}

	/// <summary>
	/// Unity objects print as their name and collections as bracketed lists with each item
	/// formatted the same way. Floats get at most three decimals: 2.5f prints 2.5 and 1/3f prints
	/// 0.333. A string is excluded from the list case so it is not split into characters.
	/// </summary>
	static string Value(object v) => v switch
	{
		null => "None",
		UnityEngine.Object o => o.name,
		System.Collections.IEnumerable e when !(v is string) => "[" + string.Join(", ", e.Cast<object>().Select(Value)) + "]",
		float f => f.ToString("0.###", CultureInfo.InvariantCulture),
		_ => v.ToString(),
	};
}
