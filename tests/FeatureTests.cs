/*
 * Each test loads a fresh scene through Game.Load, drives it with Player.Do commands such as
 * "click", "press", "touch", "type" and "wait", and then checks the statics, objects and sources
 * that the game leaves behind. Game.Shots and Game.HeadLane read the FX source and the head of the
 * enemy queue, so hits and misses can be checked per lane. Tests that pass keepPrefs reload the
 * scene over PlayerPrefs left by an earlier step, which is how persistence across a restart is
 * shown.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// One short test for each thing the game does, driven as the player drives the scene.
/// </summary>
public class FeatureTests
{
	[Fact]
	public void StartsOnTheMainMenuWithMusicBackgroundAndDefaultHighscores()
	{
		Player p = Game.Load();
		Assert.Equal(C.state_mainMenu, GameState.gameState);
		Assert.True(p.scene.groups[1].activeInHierarchy);
		Assert.True(Game.Get<AudioSource>("Menu").isPlaying);
		Assert.Contains(Engine.Objects, o => o.inScene && o.name.StartsWith("Piece") && o.activeInHierarchy && o.renderer.enabled);
		p.Do("click Button_Highscores");
		// With the prefs wiped by Game.Load, the table shows the five default names, highest
		// first, one per line.
		Assert.Equal("Minotro: 1000\nMorgan: 500\nCasey: 250\nRobin: 100\nHomeless Guy: 50\n", Game.Label("Table"));
	}

	[Fact]
	public void MenuButtonsOpenTheirGroupAndBackReturns()
	{
		Player p = Game.Load();
		string[] buttons = { "Button_Settings", "Button_Help", "Button_Credits", "Button_Highscores" };
		// Each entry is the index in scene.groups of the panel that the button at the same index
		// opens.
		int[] slots = { 2, 4, 5, 6 };
		for(int i = 0; i < 4; i++)
		{
			p.Do("click " + buttons[i]);
			Assert.True(p.scene.groups[slots[i]].activeInHierarchy, buttons[i]);
			p.Do("click Button_Back");
			Assert.Equal(C.state_mainMenu, GameState.gameState);
			Assert.False(p.scene.groups[slots[i]].activeInHierarchy, buttons[i]);
		}
	}

	[Fact]
	public void PlayStartsARunThatMovesAndSpeedsUp()
	{
		Player p = Game.Load();
		p.Do("click Button_Play");
		Assert.Equal("Score: 0", Game.Label("Score"));
		Assert.Equal("Mult: x1", Game.Label("Mult"));
		// Starting a run queues two enemies straight away.
		Assert.Equal(2, GameManager.quEnemies.Count);
		GameObject head = (GameObject)GameManager.quEnemies.Peek();
		float enemyX = head.transform.position.x, stephX = p.scene.steph.transform.position.x;
		p.Do("wait 1");
		// Both the head enemy and the runner must have moved more than one unit left in one second
		// of play.
		Assert.True(head.transform.position.x < enemyX - 1);
		Assert.True(p.scene.steph.transform.position.x < stephX - 1);
		Assert.True(Game.Get<AudioSource>("Grass").isPlaying);
		Assert.Equal(0, Game.Get<AudioSource>("Menu").volume);
		// Difficulty has risen past 2.09 within that second.
		Assert.True(GameManager.currDiff > 2.09f);
	}

	[Fact]
	public void TheHeadEnemyIsHitByKeyButtonAndTouchAndAWrongLaneMisses()
	{
		Player p = Game.Load();
		p.Do("click Button_Play");
		// Discards the one-shots played so far, so the next call returns only the sound of this
		// hit.
		Game.Shots();
		int lane = Game.HeadLane();
		p.Do("press Fire" + lane);
		Assert.Equal(1, GameManager.score);
		Assert.Equal(new[] { "Hit" + lane }, Game.Shots());
		Assert.Single(Engine.Objects, o => o.inScene && o.name == "Spark" + lane);
		lane = Game.HeadLane();
		p.Do("click Lane" + lane);
		Assert.Equal(2, GameManager.score);
		// The second hit in a row raises the multiplier to 2.
		Assert.Equal(2, GameManager.scoreMult);
		Assert.Equal(new[] { "Hit" + lane }, Game.Shots());

		GameObject head = (GameObject)GameManager.quEnemies.Peek();
		// Always a different lane: lane 1 gives 2, lane 3 gives 4, and lane 4 wraps to 1.
		int wrong = Game.HeadLane() % 4 + 1;
		p.Do("press Fire" + wrong);
		Assert.Equal(new[] { "Miss" + wrong }, Game.Shots());
		Assert.Equal(1, GameManager.scoreMult);
		// A miss resets the multiplier and leaves the same enemy at the head of the queue.
		Assert.Same(head, GameManager.quEnemies.Peek());
		// Touch x is 100, 300, 500 or 700 for lanes 1 to 4. With the multiplier back at 1, this
		// hit takes the score from 2 to 3.
		p.Do("touch " + ((Game.HeadLane() - 1) * 200 + 100) + " 80");
		Assert.Equal(3, GameManager.score);
	}

	[Fact]
	public void AHighscoreIsOfferedSubmittedAndKeptAfterARestart()
	{
		Player p = Game.Load();
		p.Do("click Button_Play");
		// The default fifth place is 50, and only a score above it earns a table entry.
		while(GameManager.score <= 50)
		{
			p.Do("press Fire" + Game.HeadLane());
		}
		int score = GameManager.score;
		// Once past 50 the test stops firing and steps frames until the run is lost.
		while(GameState.gameState == C.state_playing)
		{
			Engine.Frame();
		}
		Assert.Equal(2, p.scene.steph.GetComponent<Animator>().GetInteger("state"));
		p.Do("show");
		Assert.Equal(C.state_lose, GameState.gameState);
		Assert.Equal("Final Score: " + score, Game.Label("FinalScore"));
		Assert.True(Game.Get<AudioSource>("Menu").isPlaying);

		p.Do("type Ann");
		// Enter only logs the typed name and leaves the prompt in place. The entry is recorded
		// only by the Submit button below.
		p.Do("enter");
		Assert.Contains("I Typed: Ann", Game.log.ToString());
		Assert.Equal("Enter your Name", Game.Label("Submit_Label"));
		p.Do("type Ann");
		p.Do("click Button_Submit");
		Assert.True(Game.Find("Submitted").activeInHierarchy);
		Assert.False(Game.Find("Button_Submit").activeInHierarchy);

		string file = Path.GetTempFileName();
		// PlayerPrefs are written to a temporary file and read back, so the restart below sees the
		// submitted entry.
		PlayerPrefs.Save(file);
		PlayerPrefs.Load(file);
		File.Delete(file);
		Game.Load(keepPrefs: true).Do("click Button_Highscores");
		Assert.Contains("Ann: " + score + "\n", Game.Label("Table"));
	}

	[Fact]
	public void ALowScoreOffersNoNameField()
	{
		Player p = Game.Load();
		p.Do("click Button_Play");
		// Ten seconds without input end the run with a score of 0, which is too low for the table.
		p.Do("wait 10");
		Assert.Equal(C.state_lose, GameState.gameState);
		Assert.False(p.scene.nameField.gameObject.activeInHierarchy);
		Assert.False(Game.Find("Button_Submit").activeInHierarchy);
	}

	[Fact]
	public void PlayAgainStartsFromAResetGame()
	{
		Player p = Game.Load();
		p.Do("click Button_Play");
		p.Do("press Fire" + Game.HeadLane());
		GameObject old = (GameObject)GameManager.quEnemies.Peek();
		// Twelve idle seconds lose the run before Play Again is clicked.
		p.Do("wait 12");
		p.Do("click Button_PlayAgain");
		Assert.Equal(C.state_playing, GameState.gameState);
		Assert.Equal(0, GameManager.score);
		Assert.False(old.inScene);
		// After the reset every enemy is queued far to the right, the runner is back beyond 4.5,
		// and every root Piece0 is back at x above -1.
		Assert.All(GameManager.quEnemies.Cast<GameObject>(), e => Assert.True(e.transform.position.x > 10));
		Assert.True(p.scene.steph.transform.position.x > 4.5f);
		Assert.All(Engine.Objects.Where(o => o.inScene && o.name == "Piece0" && o.transform.parent == null), o => Assert.True(o.transform.position.x > -1));
		p.Do("press Fire" + Game.HeadLane());
		Assert.Equal(1, GameManager.score);
		// The first hit of the new run scores 1 at x1, so the earlier run's score and multiplier
		// did not carry over.
		Assert.Equal("Mult: x1", Game.Label("Mult"));
	}

	[Fact]
	public void PauseByKeyButtonAndTouchThenResumeOrQuit()
	{
		Player p = Game.Load();
		p.Do("click Button_Play");
		// Pause by key, by the on-screen button, and by a touch at 760, 440.
		foreach(string pause in new[] { "press p", "click Pause", "touch 760 440" })
		{
			p.Do(pause);
			Assert.Equal(C.state_paused, GameState.gameState);
			Assert.True(Game.Find("Button_Play_Pause").activeInHierarchy);
			p.Do("click Button_Play_Pause");
			Assert.Equal(C.state_playing, GameState.gameState);
		}
		p.Do("press p");
		GameObject head = (GameObject)GameManager.quEnemies.Peek();
		float x = head.transform.position.x;
		p.Do("wait 1");
		// While paused the head enemy does not move.
		Assert.Equal(x, head.transform.position.x);
		// A second press of the key resumes play.
		p.Do("press p");
		Assert.Equal(C.state_playing, GameState.gameState);
		p.Do("press p");
		p.Do("click Button_Pause_Quit");
		Assert.Equal(C.state_mainMenu, GameState.gameState);
		Assert.Empty(GameManager.quEnemies);
		Assert.Equal(0, GameManager.score);
	}

	[Fact]
	public void SettingsSetTheVolumesKeptAfterARestartAndResetTheTableOnlyOnYes()
	{
		// A custom table is stored before loading, and keepPrefs stops Game.Load from wiping it.
		for(int i = 0; i < 5; i++)
		{
			PlayerPrefs.SetString("Name" + i, "P" + i);
			PlayerPrefs.SetInt("Score" + i, 500 - i * 100);
		}
		Player p = Game.Load(keepPrefs: true);
		p.Do("click Button_Settings");
		p.Do("press p");
		Assert.Equal(C.state_paused, GameState.gameState);
		p.Do("slide MusicSlider 0.5");
		Assert.Equal(0.5f, Game.Get<AudioSource>("Menu").volume);
		p.Do("slide SoundSlider 0.25");
		p.Do("click Button_Play_Reset");
		// The reset click's one-shot is played at the sound volume just set.
		Assert.Equal(0.25f, Game.Get<AudioSource>("FX").played.Last().Value);
		Assert.True(Game.Find("AreYouSure").activeInHierarchy);
		p.Do("click Button_AYS_No");
		// "No" closes the prompt and leaves the custom table in place. "Yes" restores the
		// defaults.
		Assert.False(Game.Find("AreYouSure").activeInHierarchy);
		Assert.Equal("P0", PlayerPrefs.GetString("Name0"));
		p.Do("click Button_Play_Reset");
		p.Do("click Button_AYS_Yes");
		Assert.Equal("Minotro", PlayerPrefs.GetString("Name0"));

		// A reload over the same prefs must bring back both slider values and the music volume.
		p = Game.Load(keepPrefs: true);
		p.Do("click Button_Settings");
		Assert.Equal(0.5f, Game.Get<UISlider>("MusicSlider").value);
		Assert.Equal(0.5f, Game.Get<AudioSource>("Menu").volume);
		Assert.Equal(0.25f, DJ.soundSlider);
	}

	[Fact]
	public void EscapeAndButtonQuitEndThePlayer()
	{
		// Do returns false once the player has ended its run, here by Escape or by the Quit
		// button.
		Assert.False(Game.Load().Do("press escape"));
		Assert.False(Game.Load().Do("click Button_Quit"));
	}

	[Fact]
	public void DebugKeepsTheRunTogglesTheDebugGroupAndTheBackgroundMovesOn()
	{
		// The options start the background in area 2.
		Player p = Game.Load("debug area 2");
		BackgroundManager background = Game.Get<BackgroundManager>("Background");
		Assert.Equal(2, background.currArea);
		p.Do("click Button_Play");
		p.Do("press d");
		Assert.True(p.scene.debugGui.activeSelf);
		p.Do("press d");
		Assert.False(p.scene.debugGui.activeSelf);
		// The Hades source starts silent and is expected above 0.5 once the area has changed
		// during a 70-second run.
		Assert.Equal(0, Game.Get<AudioSource>("Hades").volume);
		p.Do("wait 70");
		Assert.Equal(C.state_playing, GameState.gameState);
		Assert.NotEqual(2, background.currArea);
		Assert.Contains("Incoming trans is True", Game.log.ToString());
		Assert.True(Game.Get<AudioSource>("Hades").volume > 0.5f);
		// Each wrap of the foreground moves the background cycle on: a static area gives way to
		// any of the parallax areas 0 to 2.
		HashSet<int> parallax = new HashSet<int>();
		for(int i = 0; i < 600; i++)
		{
			Game.Find("Piece0").transform.position = new Vector3(-61, 0, 0);
			Engine.Frame();
			// Only parallax areas, numbered below 3, are collected.
			if(background.currArea < 3)
			{
				parallax.Add(background.currArea);
			}
		}
		Assert.True(parallax.Count > 1);
	}

	[Fact]
	public void TheTestSceneSpawnsFourCornerEffectsEachSecondAndLogsJoystickButtons()
	{
		Player p = Game.Load("test");
		p.Do("wait 1");
		string[] effects = Engine.Objects.Where(o => o.inScene).Select(o => o.name + " " + o.transform.position.x + " " + o.transform.position.y).ToArray();
		// One spark for each lane sits at a corner, from (-2, -1) for lane 1 round to (-2, 1) for
		// lane 4. Only names starting with Spark are compared.
		Assert.Equal(new[] { "Spark1 -2 -1", "Spark2 2 -1", "Spark3 2 1", "Spark4 -2 1" }, effects.Where(e => e.StartsWith("Spark")));
		p.Do("press joystick button 3");
		Assert.Contains("joystick button 3", Game.log.ToString());
	}

	[Fact]
	public void ParticleLayerSortsOnStartEmitsOnlyWhilePlayingOnTopParticleAndTakesLayerPos()
	{
		// Piece22 takes the layer named "Particles" and its own number, 22, as its sorting order.
		Player p = Game.Load("area 0");
		ParticleLayer layer = Game.Get<ParticleLayer>("Piece22");
		Assert.Equal("Particles", layer.renderer.sortingLayerName);
		Assert.Equal(22, layer.renderer.sortingOrder);
		// Before play, isEmitting(false) leaves every child system emitting. Once playing, the
		// same call turns off two of them.
		layer.isEmitting(false);
		Assert.All(layer.GetComponentsInChildren<ParticleSystem>(), s => Assert.True(s.enableEmission));
		p.Do("click Button_Play");
		layer.isEmitting(false);
		Assert.Equal(2, layer.GetComponentsInChildren<ParticleSystem>().Count(s => !s.enableEmission));
		// Once untagged, isEmitting(true) turns off emission in every child system.
		layer.tag = "Untagged";
		layer.isEmitting(true);
		Assert.All(layer.GetComponentsInChildren<ParticleSystem>(), s => Assert.False(s.enableEmission));
		layer.layerPos("Front", 7);
		Assert.Equal("Front", layer.renderer.sortingLayerName);
		Assert.Equal(7, layer.renderer.sortingOrder);
	}
}
