/*
 * These tests call the game's static methods and single components directly and step frames one at
 * a time, checking the exact numbers that the feature tests rely on. Game.Load resets the statics
 * and prefs before each one.
 */
using System.Linq;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules that the game's features rest on: the highscore table, the GUI timers and states,
/// spawning, difficulty, input and the stored volumes.
/// </summary>
public class RuleTests
{
	/// <summary>
	/// Lists the table's scores in their stored order.
	/// </summary>
	static int[] Table()
	{
		return SaveLoad.score.Select(s => s.playerScore).ToArray();
	}

	[Fact]
	public void SaveTakesOnlyScoresAboveFifthPlaceSortedAndCutToFive()
	{
		Game.Load();
		// A score of 50 ties fifth place and is not taken.
		GameManager.score = 50;
		SaveLoad.myName = "Tie";
		SaveLoad.Save();
		Assert.Equal(new[] { 1000, 500, 250, 100, 50 }, Table());
		// 300 goes in third place: 100 moves to fifth, 50 drops out, and the stored keys follow
		// the new order.
		GameManager.score = 300;
		SaveLoad.myName = "Ann";
		SaveLoad.Save();
		Assert.Equal(new[] { 1000, 500, 300, 250, 100 }, Table());
		Assert.Equal("Ann", PlayerPrefs.GetString("Name2"));
		Assert.Equal(100, PlayerPrefs.GetInt("Score4"));
	}

	[Fact]
	public void LoadAppendsTheStoredTableAndSetDefaultRestoresFiveDefaults()
	{
		Game.Load();
		PlayerPrefs.SetString("Name0", "Zed");
		PlayerPrefs.SetInt("Score0", 2000);
		SaveLoad.Load();
		// The five defaults already loaded are kept and five stored entries are appended, so the
		// stored Name0 ends up at index 5.
		Assert.Equal(10, SaveLoad.score.Count);
		Assert.Equal("Zed", SaveLoad.score[5].playerName);
		SaveLoad.SetDefault();
		Assert.Equal(new[] { 1000, 500, 250, 100, 50 }, Table());
		Assert.Equal("Minotro", PlayerPrefs.GetString("Name0"));
	}

	[Fact]
	public void RemoveHidesItsGroupOnlyAfterItsSecondsHavePassed()
	{
		Player p = Game.Load();
		GameObject help = p.scene.groups[4];
		Remove remove = help.GetComponent<Remove>();
		// The main menu's own calls have left its timer part way: run it out first.
		help.SetActive(true);
		while(help.activeSelf)
		{
			remove.me(0);
		}
		help.SetActive(true);
		// A zero-second timer needs two calls: the first leaves the group shown and the second
		// hides it.
		remove.me(0);
		Assert.True(help.activeSelf);
		remove.me(0);
		Assert.False(help.activeSelf);
		help.SetActive(true);
		int calls = 0;
		while(help.activeSelf)
		{
			remove.me(1);
			calls++;
		}
		// At one sixtieth of a second per call, one second takes about 60 calls, and 61 or 62
		// allows for float rounding.
		Assert.InRange(calls, 61, 62);
	}

	[Fact]
	public void AnUnknownStateTurnsIntoTheMainMenu()
	{
		Game.Load();
		GameState.gameState = 42;
		Engine.Frame();
		Assert.Equal(C.state_mainMenu, GameState.gameState);
	}

	[Fact]
	public void SpawnTakesOnlyPatternsWhoseTimeWindowHoldsGameTimeWithTypesInAnOrderWithoutRepeats()
	{
		Player p = Game.Load();
		GameManager manager = Game.Get<GameManager>("GameManager");
		p.Do("click Button_Play");
		Assert.Equal(2, GameManager.quEnemies.Count);
		for(int i = 0; i < 20; i++)
		{
			// The lane-type order is always a permutation of 0 to 3.
			Assert.Equal(new[] { 0, 1, 2, 3 }, manager.randomisedEnemy.OrderBy(t => t));
			GameManager.resetGame();
			GameManager.GameTime = 200;
			Engine.Frame();
			// At 200 seconds one frame spawns 4, 6 or 8 enemies.
			Assert.Contains(GameManager.quEnemies.Count, new[] { 4, 6, 8 });
		}
		// The late patterns stay open past 1000 seconds.
		GameManager.resetGame();
		GameManager.GameTime = 1001;
		// The frame must return within five seconds and queue enemies.
		Assert.True(Task.Run(Engine.Frame).Wait(5000));
		Assert.NotEmpty(GameManager.quEnemies);
	}

	[Fact]
	public void DifficultyRisesByATenthASecondUpToFiveThenByAHalfOfThat()
	{
		Player p = Game.Load();
		p.Do("click Button_Play");
		GameManager.currDiff = 2;
		// Sixty frames make one second: from 2 at a tenth a second gives 2.1, and from 5 at half
		// that gives 5.05.
		p.Run(60);
		Assert.Equal(2.1f, GameManager.currDiff, 3);
		GameManager.currDiff = 5;
		p.Run(60);
		Assert.Equal(5.05f, GameManager.currDiff, 3);
	}

	[Fact]
	public void LaneButtonsIgnoreClicksWhenNotPlaying()
	{
		Game.Load();
		Game.Find("Lane1").SendMessage("OnClick");
		Game.Find("Pause").SendMessage("OnClick");
		Assert.False(GameManager.input[0]);
		Assert.Equal(C.state_mainMenu, GameState.gameState);
	}

	[Fact]
	public void AHeldLaneKeyHitsOnce()
	{
		Player p = Game.Load();
		p.Do("click Button_Play");
		string key = "Fire" + Game.HeadLane();
		Input.Down(key);
		// Holding the key for ten frames scores once. Releasing it and pressing again scores a
		// second time.
		p.Run(10);
		Assert.Equal(1, GameManager.score);
		Input.Up(key);
		p.Run(1);
		Input.Down(key);
		p.Run(3);
		Input.Up(key);
		Assert.Equal(2, GameManager.score);
	}

	[Fact]
	public void AStoredZeroVolumeIsReadAsUnset()
	{
		PlayerPrefs.DeleteAll();
		PlayerPrefs.SetFloat("MusicSlider", 0);
		Game.Load(keepPrefs: true);
		// A stored music volume of 0 is read as unset, and the slider falls back to 1.
		Assert.Equal(1, DJ.musicSlider);
	}
}
