/*
 * Builds the scene, then runs each input line as a command until input ends.
 */
using System;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		Scene.Build();
		Commands.Run("");
		string line;
		while ((line = Console.ReadLine()) != null)
			Commands.Run(line);
		Engine.Quit();
	}
}
