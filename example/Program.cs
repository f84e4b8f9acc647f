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
			Host.Run(value);
		}
		else if (word[0] == "axis" && word.Length >= 3 && number)
		{
			Host.axes[string.Join(" ", word, 1, word.Length - 2)] = value;
		}
		else if (word[0] == "enter" && word.Length == 3)
		{
			if (Found(word[1]) && Found(word[2]))
			{
				Collider other = GameObject.Find(word[2]).GetComponent<Collider>();
				if (other == null)
				{
					Console.WriteLine(word[2] + " has no collider");
					return;
				}
				GameObject.Find(word[1]).SendMessage("OnTriggerEnter", other);
			}
		}
		else if (word[0] == "slide" && word.Length == 3 && number)
		{
			if (Found(word[1]))
			{
				GameObject.Find(word[1]).GetComponent<Slider>().value = value;
			}
		}
		else if (word.Length == 1 || word.Length > 3 || new[] { "show", "wait", "axis", "enter", "slide" }.Contains(word[0]))
		{
			Console.WriteLine("unknown command: " + line);
		}
		else if (Found(word[0]))
		{
			GameObject.Find(word[0]).SendMessage(word[1], word.Length == 3 ? Argument(word[2]) : null);
		}
	}

	static bool Found(string name)
	{
		if (GameObject.Find(name) == null)
		{
			Console.WriteLine("no active object named " + name);
			return false;
		}
		return true;
	}

	static object Argument(string word)
	{
		int whole;
		float number;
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
			if (t.GetChild(i).gameObject.activeSelf)
			{
				Show(t.GetChild(i), indent + "  ");
			}
		}
	}
}
