using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Starts the game at level 0 and reads a player's touches from standard input, one a line, until
/// the input ends or the game quits.
/// </summary>
public static class Program {

	public static void Main() {
		Levels.Register();
		Application.LoadLevel(0);
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null) {
			Do(line);
		}
	}

	/// <summary>
	/// "click Method [argument]", "swipe x1 y1 x2 y2" (a tap has length zero) or "wait seconds";
	/// "#" starts a comment.
	/// </summary>
	public static void Do(string line) {
		string[] words = line.Split('#')[0].Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return;

		if (words[0] == "click" && words.Length > 1) {
			Click(words[1], words.Length > 2 ? string.Join(" ", words, 2, words.Length - 2) : null);
		} else if (words[0] == "swipe" && words.Length == 5) {
			Engine.Press(Number(words[1]), Number(words[2]));
			Engine.RunFrames(1);
			Engine.Release(Number(words[3]), Number(words[4]));
			Engine.RunFrames(1);
		} else if (words[0] == "wait" && words.Length == 2) {
			Engine.RunSeconds(Number(words[1]));
		} else {
			Console.WriteLine("unknown input: " + line);
		}
	}

	static float Number(string word) {
		return float.Parse(word, CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// Calls the public method on the first active script of the level that has it, as that
	/// screen's button would.
	/// </summary>
	static void Click(string name, string argument) {
		object[] args = argument == null ? new object[0] : new object[] { argument };
		foreach (MonoBehaviour script in UnityEngine.Object.FindObjectsOfType<MonoBehaviour>()) {
			MethodInfo method = script.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly);
			if (method != null && method.GetParameters().Length == args.Length) {
				try {
					method.Invoke(script, args);
				} catch (TargetInvocationException e) {
					Console.WriteLine("[exception] " + e.InnerException.GetType().Name + " in " + name + ": " + e.InnerException.Message);
				}
				return;
			}
		}
		Console.WriteLine("unknown method: " + name);
	}
}
