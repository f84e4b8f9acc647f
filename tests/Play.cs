using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each test starts from a fresh engine and empty prefs, plays through the example's scenes and
/// commands, and reads what the player would see.
/// </summary>
public abstract class Play
{
	protected StringWriter output = new StringWriter();

	protected Play()
	{
		Host.Reset();
		LevelManager.SelectedLevel = LevelManager.selectedMission = LevelManager.selectedGun = 0;
		GameSceneController.nextLevelCheck = RoumerWalk.isInnoscent = false;
		Console.SetOut(output);
	}

	protected static GameController Game { get { return Singleton<GameController>.Instance; } }

	protected static void Do(params string[] lines)
	{
		foreach (string line in lines)
		{
			Program.Command(line);
		}
	}

	protected static void ToGameplay()
	{
		Do("Menu ButtonPress Play", "Menu ButtonPress Play", "wait 2");
	}

	protected int Count(string text)
	{
		return output.ToString().Split(text).Length - 1;
	}

	protected static bool Shown(string name)
	{
		return GameObject.Find(name) != null;
	}

	protected static string TextOf(string name)
	{
		return GameObject.Find(name).GetComponent<Text>().text;
	}
}
