using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Launches the host's scene as the host does and plays it with the host's commands.
/// </summary>
public sealed class Game : IDisposable
{
	readonly TextWriter console = Console.Out;
	readonly StringWriter output = new StringWriter();
	bool quit;

	/// <summary>
	/// A first launch, with consent already stored unless told otherwise; a relaunch keeps what
	/// was saved.
	/// </summary>
	public Game(bool consented = true, bool relaunch = false)
	{
		Console.SetOut(output);
		if (!relaunch)
		{
			PlayerPrefs.DeleteAll();
			if (consented)
				PlayerPrefs.SetInt(GameManager.ADS_ENABLED, 1);
		}
		Scene.Build();
		Commands.Run("");
	}

	/// <summary>
	/// Runs the commands and returns what the game printed since the last call, without the
	/// panel stack lines.
	/// </summary>
	public string Do(params string[] commands)
	{
		foreach (string command in commands)
			Commands.Run(command);
		string said = output.ToString();
		output.GetStringBuilder().Clear();
		return string.Join("\n", said.Split('\n').Where(line => !line.StartsWith("panels:")));
	}

	public GameObject Top { get { return Commands.Top; } }

	public GameObject this[string path] { get { return Top.transform.Find(path).gameObject; } }

	public T Get<T>(string path) where T : Component
	{
		return this[path].GetComponent<T>();
	}

	public static T Find<T>() where T : UnityEngine.Object
	{
		return UnityEngine.Object.FindObjectOfType<T>();
	}

	public string Quit()
	{
		quit = true;
		Engine.Quit();
		return Do();
	}

	public void Dispose()
	{
		if (!quit)
			Quit();
		Console.SetOut(console);
	}
}
