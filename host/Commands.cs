/*
 * Turns one typed line into engine work: Run splits off an optional argument, then waits, prints
 * the top panel's tree through Show, or hands the command to Call. Call searches the active
 * components under the top panel, and also every component in the scene for a `Type.Method`
 * command. It invokes the first method of that name, and Argument turns the text into that
 * method's first parameter, resolving object paths through Find. Each line then runs one frame
 * unless it failed, and prints the panel stack either way.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Delivers a typed command as the engine delivers a click: `Method [arg]` on the top panel,
/// `Type.Method [arg]` on the first active component of that type, `wait S`, `show`. One frame
/// runs after each, then the panel stack is printed.
/// </summary>
public static class Commands
{
	public static GameObject Top
	{
		get
		{
			List<GameObject> panels = GameNavigationController.Instance.panels;
			return panels.Count > 0 ? panels[panels.Count - 1] : null;
		}
	}

	public static string Stack
	{
		get { return "panels: " + string.Join(" > ", GameNavigationController.Instance.panels.ConvertAll(panel => panel.name)); }
	}

	public static void Run(string line)
	{
		// At most two pieces: `Store.Buy a b` gives command `Store.Buy` and argument `a b`, while
		// a blank line gives one empty word that only runs a frame.
		string[] words = line.Trim().Split(' ', 2);
		string arg = words.Length > 1 ? words[1].Trim() : null;
		try
		{
			if (words[0] == "wait")
				Engine.Run(float.Parse(arg, CultureInfo.InvariantCulture));
			else if (words[0] == "show")
				Show(Top, "");
			else if (words[0] != "")
				Call(words[0], arg);
			Engine.Frame(Engine.frameLength);
		}
		catch (Exception e)
		{
			Console.WriteLine("error: " + (e is TargetInvocationException ? e.InnerException : e).Message);
		}
		Console.WriteLine(Stack);
	}

	static void Call(string command, string arg)
	{
		// With no dot IndexOf gives -1, so Substring(0) keeps the whole word as the method name
		// and typeName stays null.
		int dot = command.IndexOf('.');
		string typeName = dot < 0 ? null : command.Substring(0, dot);
		string methodName = command.Substring(dot + 1);
		// Components under the top panel come first, so a match there wins; a typed command also
		// searches the whole scene, where the same components may appear again.
		var candidates = new List<Component>(ActiveComponents(Top));
		if (typeName != null)
			candidates.AddRange(UnityEngine.Object.FindObjectsOfType<Component>());
		foreach (Component c in candidates)
		{
			if (typeName != null && c.GetType().Name != typeName)
				continue;
			foreach (MethodInfo method in c.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				if (method.Name == methodName)
				{
					ParameterInfo[] parameters = method.GetParameters();
					// A method without parameters ignores the argument; otherwise only the first
					// parameter gets a value.
					method.Invoke(c, parameters.Length == 0 ? null : new[] { Argument(parameters[0].ParameterType, arg) });
					return;
				}
		}
		throw new ArgumentException("nothing answers " + command);
	}

	static object Argument(Type type, string arg)
	{
		if (type == typeof(string))
			return arg;
		if (type.IsEnum)
			return Enum.Parse(type, arg);
		if (type == typeof(bool))
			return bool.Parse(arg);
		// Any other type is read as a path under the top panel, such as `Grid/Shirt`; a component
		// type gets that object's component of the type, which may be null.
		GameObject found = Find(Top, arg);
		if (found == null)
			throw new ArgumentException("no " + arg + " on the top panel");
		return type == typeof(GameObject) ? found : found.GetComponent(type);
	}

	/// <summary>
	/// The first active object under the panel named as the path's first part, then the rest of
	/// the path below it.
	/// </summary>
	static GameObject Find(GameObject panel, string path)
	{
		string[] parts = path.Split('/', 2);
		foreach (Component c in ActiveComponents(panel))
			if (c is Transform t && t.name == parts[0])
			{
				Transform found = parts.Length > 1 ? t.Find(parts[1]) : t;
				// Only the first active object with the first name is tried; if the rest of the
				// path is missing or inactive below it, the result is null.
				return found != null && found.gameObject.activeInHierarchy ? found.gameObject : null;
			}
		return null;
	}

	static IEnumerable<Component> ActiveComponents(GameObject go)
	{
		// activeSelf is checked at each level, so an inactive object hides its whole subtree from
		// commands.
		if (go == null || !go.activeSelf)
			yield break;
		foreach (Component c in go.GetComponents<Component>())
			yield return c;
		foreach (Transform child in go.transform)
			foreach (Component c in ActiveComponents(child.gameObject))
				yield return c;
	}

	static void Show(GameObject go, string indent)
	{
		string line = indent + go.name;
		UILabel label = go.GetComponent<UILabel>();
		if (label != null && label.text != "")
			line += " \"" + label.text + "\"";
		UITexture picture = go.GetComponent<UITexture>();
		if (picture != null && picture.mainTexture != null)
			line += " [" + picture.mainTexture.name + " " + picture.width + "x" + picture.height + "]";
		Console.WriteLine(line);
		foreach (Transform child in go.transform)
			if (child.gameObject.activeSelf)
				Show(child.gameObject, indent + "  ");
	}
}
