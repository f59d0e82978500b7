using System;
using UnityEngine;

public static class Program
{
	// Starts on "Splash", then takes one command a line until the end of input.
	public static void Main()
	{
		Scenes.Register();
		Engine.Load("Splash");
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			var said = Commands.Run(line);
			if (!string.IsNullOrEmpty(said)) Console.WriteLine(said);
		}
	}
}
