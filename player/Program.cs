// The player: does the engine's part for one scene, built in code as a scene file would be, then runs its frames on typed commands.
using System;
using System.Reflection;
using UnityEngine;

public static class Program
{
	public static int Main(string[] args)
	{
		// The scene is found by its exact method name among the public static methods of Scenes;
		// no argument, more than one argument, or a name that matches nothing leaves scene null.
		MethodInfo scene = args.Length == 1 ? typeof(Scenes).GetMethod(args[0], BindingFlags.Public | BindingFlags.Static) : null;
		if (scene == null)
		{
			Console.Error.WriteLine("usage: player SCENE (one of: " + string.Join(", ", Scenes.Names()) + ")");
			return 2;
		}
		// The scene's builder goes to the engine as a delegate, and reflection invokes it with no
		// target and no arguments.
		Engine.LoadScene(() => scene.Invoke(null, null));
		string line;
		// End of input works like quit and exits with 0.
		while ((line = Console.ReadLine()) != null)
		{
			string[] words = line.Trim().Split(' ', 2);
			string rest = words.Length > 1 ? words[1] : string.Empty;
			switch (words[0])
			{
				case "quit": return 0;
				// InvariantCulture makes "0.5" read with a dot in any locale.
				case "wait": Engine.Run(float.Parse(rest, System.Globalization.CultureInfo.InvariantCulture)); break;
				case "screen": Console.Write(Engine.Screen()); break;
				case "click":
					if (!Engine.Click(rest)) Console.WriteLine("no button " + rest);
					break;
				case "type":
					string[] field = rest.Split(' ', 2);
					Engine.Type(int.Parse(field[0]), field.Length > 1 ? field[1] : string.Empty);
					break;
				case "send":
					// Three parts at most, so an argument may contain spaces, e.g. "send Obj Say
					// hi there" gives "Obj", "Say", "hi there".
					string[] parts = rest.Split(' ', 3);
					if (parts.Length < 2) Console.WriteLine("send OBJECT METHOD [ARG]");
					else Engine.Send(parts[0], parts[1], parts.Length > 2 ? parts[2] : null);
					break;
				case "": break;
				default: Console.WriteLine("commands: wait S, screen, click TEXT, type N TEXT, send OBJECT METHOD [ARG], quit"); break;
			}
		}
		return 0;
	}
}
