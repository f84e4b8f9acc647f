/*
 * Reads commands from standard input until input ends or Host.quit is set, and passes each line to
 * Command. Command splits the line into words and picks a branch by the first word and the word
 * count. Any line that fits no named command is read as object, message and optional argument.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does the engine's part: starts in the main menu and turns each typed line into a player's click,
/// shot, trigger contact, slider move or mouse move, until input ends or the game quits.
/// </summary>
public static class Program
{
	public static void Main()
	{
		Scenes.Start();
		string line;
		while (!Host.quit && (line = Console.ReadLine()) != null)
		{
			Command(line);
		}
	}

	public static void Command(string line)
	{
		string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		float value = 0;
		// number is true only when there are at least two words and the last one parses as an
		// invariant-culture float, so "wait 0.5" counts and "wait 0,5" does not.
		bool number = word.Length > 1 && float.TryParse(word[word.Length - 1], NumberStyles.Float, CultureInfo.InvariantCulture, out value);
		if (word.Length == 0)
		{
			return;
		}
		if (word[0] == "show" && word.Length == 1)
		{
			Show();
		}
		else if (word[0] == "wait" && word.Length == 2 && number)
		{
			// Time advances in 0.02-second frames, so "wait 1" runs 50 frames, and "wait 0.005"
			// rounds down to none.
			Host.Run(value);
		}
		else if (word[0] == "axis" && word.Length >= 3 && number)
		{
			// The axis name is every word between the command and the number, so "axis Mouse X
			// 0.5" sets "Mouse X" to 0.5.
			Host.axes[string.Join(" ", word, 1, word.Length - 2)] = value;
		}
		else if (word[0] == "enter" && word.Length == 3)
		{
			GameObject entering = Found(word[1]);
			GameObject trigger = entering != null ? Found(word[2]) : null;
			if (trigger != null && trigger.GetComponent<Collider>() == null)
			{
				Console.WriteLine(word[2] + " has no collider");
			}
			else if (trigger != null)
			{
				entering.SendMessage("OnTriggerEnter", trigger.GetComponent<Collider>());
			}
		}
		else if (word[0] == "slide" && word.Length == 3 && number)
		{
			GameObject slider = Found(word[1]);
			if (slider != null)
			{
				slider.GetComponent<Slider>().value = value;
			}
		}
		else if (word.Length == 1 || word.Length > 3 || new[] { "show", "wait", "axis", "enter", "slide" }.Contains(word[0]))
		{
			Console.WriteLine("unknown command: " + line);
		}
		else
		{
			GameObject target = Found(word[0]);
			if (target != null)
			{
				target.SendMessage(word[1], word.Length == 3 ? Argument(word[2]) : null);
			}
		}
	}

	static GameObject Found(string name)
	{
		GameObject found = GameObject.Find(name);
		if (found == null)
		{
			Console.WriteLine("no active object named " + name);
		}
		return found;
	}

	static object Argument(string word)
	{
		int whole;
		float number;
		// Integers are tried first, so "3" arrives as an int, "2.5" as a float, and anything else
		// as the string itself.
		if (int.TryParse(word, NumberStyles.Integer, CultureInfo.InvariantCulture, out whole))
		{
			return whole;
		}
		if (float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
		{
			return number;
		}
		return word;
	}

	static void Show()
	{
		Console.WriteLine("scene " + Application.loadedLevelName + ", timeScale " + Time.timeScale.ToString(CultureInfo.InvariantCulture));
		foreach (Transform t in UnityEngine.Object.FindObjectsOfType<Transform>().Where(t => t.parent == null))
		{
			Show(t, "  ");
		}
	}

	static void Show(Transform t, string indent)
	{
		Text text = t.GetComponent<Text>();
		Console.WriteLine(indent + t.gameObject.name + (text != null ? ": " + text.text : ""));
		for (int i = 0; i < t.childCount; i++)
		{
			// Only active children are printed, so a hidden panel drops out together with its
			// whole subtree.
			if (t.GetChild(i).gameObject.activeSelf)
			{
				Show(t.GetChild(i), indent + "  ");
			}
		}
	}
}
