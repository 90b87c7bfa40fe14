using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Loads the scene that the player builds, after resetting the game's statics, which outlive a
/// scene as they do in the engine.
/// </summary>
static class Game
{
	public static StringWriter log;
	static int shotsSeen;

	public static Player Load(string options = "", bool keepPrefs = false)
	{
		if(!keepPrefs)
		{
			PlayerPrefs.DeleteAll();
		}
		GameManager.quEnemies.Clear();
		GameManager.enemyTrigger = false;
		GameManager.destroyEnemy = false;
		DJ.currTrack = 3;
		GameState.fromMain = false;
		GameState.submitClick = false;
		MenuStateButtons.AreYouSure = false;
		SaveLoad.score.Clear();
		SaveLoad.myName = "Enter your Name";
		shotsSeen = 0;
		log = new StringWriter();
		Console.SetOut(log);
		return new Player(options.Split(' ', StringSplitOptions.RemoveEmptyEntries));
	}

	public static GameObject Find(string name)
	{
		return Engine.Objects.First(o => o.name == name && o.inScene);
	}

	public static T Get<T>(string name) where T : class
	{
		return Find(name).GetComponent<T>();
	}

	/// <summary>
	/// The lane, 1 to 4, of the head of the enemy queue.
	/// </summary>
	public static int HeadLane()
	{
		return ((GameObject)GameManager.quEnemies.Peek()).tag[5] - '0';
	}

	/// <summary>
	/// The one-shots that the FX source played since the last call, by clip name.
	/// </summary>
	public static string[] Shots()
	{
		List<KeyValuePair<AudioClip, float>> played = Get<AudioSource>("FX").played;
		string[] names = played.Skip(shotsSeen).Select(p => p.Key.name).ToArray();
		shotsSeen = played.Count;
		return names;
	}

	public static string Label(string name)
	{
		return Get<UILabel>(name).text;
	}
}
