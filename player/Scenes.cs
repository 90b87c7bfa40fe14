// The short example that does the engine's part: it builds in code the objects that the game's
// scenes held, wired by the fields, names and tags that the scripts in src/ read (shared/SCENE.md).
// Art and sound are blank placeholders.
using UnityEngine;

/// <summary>
/// The references Player reads from a built scene.
/// </summary>
public class Scenes
{
	public GameObject[] groups;
	public GameObject debugGui;
	public GameObject steph;
	public UIInput nameField;

	/// <summary>
	/// The main scene; debugMode and area are the inspector's switches (area &lt; 0 leaves it off).
	/// </summary>
	public static Scenes BuildMain(bool debugMode, int area)
	{
		// GameObject's constructor registers each object with the engine, so the old scene must be
		// cleared, and the frame counter reset, before anything new is created.
		Engine.Clear();
		Scenes scene = new Scenes();
		// The same four spark prefabs go to the enemy prefab below.
		GameObject[] sparks = Sparks();

		// As a prefab the enemy runs no frames until Instantiate copies it. Its pSys points
		// outside the prefab, so every copy shares these same spark prefabs.
		GameObject enemyPrefab = Prefab("Enemy");
		enemyPrefab.AddComponent<SpriteRenderer>();
		Enemy enemy = enemyPrefab.AddComponent<Enemy>();
		// Sprite index i is named Enemy(i+1), so enemyTypes[0] is "Enemy1".
		enemy.enemyTypes = new Sprite[4];
		for(int i = 0; i < 4; i++)
		{
			enemy.enemyTypes[i] = new Sprite { name = "Enemy" + (i + 1) };
		}
		enemy.pSys = sparks;

		//1. GameManager, with DJ and its audio sources
		GameObject gm = new GameObject("GameManager");
		GameManager manager = gm.AddComponent<GameManager>();
		DJ dj = gm.AddComponent<DJ>();
		gm.AddComponent<AudioSource>();
		manager.EnemyGO = enemyPrefab;
		manager.debugMode = debugMode;
		// Each music or effects source sits on its own child object, named after its part.
		dj.sourceHades = Make("Hades", gm).AddComponent<AudioSource>();
		dj.sourceGrass = Make("Grass", gm).AddComponent<AudioSource>();
		dj.sourceMenu = Make("Menu", gm).AddComponent<AudioSource>();
		dj.sourceTrans = Make("Trans", gm).AddComponent<AudioSource>();
		dj.sourceFX = Make("FX", gm).AddComponent<AudioSource>();
		// FX[0..3] are Hit1..Hit4 and FX[4..7] are Miss1..Miss4, so FX[5] is Miss2.
		dj.FX = new AudioClip[8];
		for(int i = 0; i < 4; i++)
		{
			dj.FX[i] = new AudioClip { name = "Hit" + (i + 1) };
			dj.FX[i + 4] = new AudioClip { name = "Miss" + (i + 1) };
		}

		//2. Background, with its 27 set pieces
		BackgroundManager background = new GameObject("Background").AddComponent<BackgroundManager>();
		background.screenOffset = 20;
		// The background override is on only for area 0 or above, and then that area is the one
		// forced.
		background.debug = area >= 0;
		background.debugBGOverwrite = area;
		background.SetPieces = new GameObject[27];
		for(int i = 0; i < 27; i++)
		{
			GameObject piece = background.SetPieces[i] = Prefab("Piece" + i);
			// Pieces 6 and 20 to 24 are particle layers, tagged TopParticle and sorted by their
			// index. The other 21 get a sprite named after the piece.
			if(i == 6 || (i >= 20 && i <= 24))
			{
				piece.tag = "TopParticle";
				piece.AddComponent<ParticleSystem>();
				// A plain Renderer gives each particle piece a renderer too, so Player's
				// renderer.enabled check finds one on every piece.
				piece.AddComponent<Renderer>();
				ParticleLayer layer = piece.AddComponent<ParticleLayer>();
				layer.layerName = "Particles";
				layer.orderInLayer = i;
			}
			else
			{
				piece.AddComponent<SpriteRenderer>().sprite = new Sprite { name = piece.name };
			}
			// Pieces 5, 7, 18, 19 and 25 get Incoming and Outgoing children, which Player reports
			// while they are active.
			if(i == 5 || i == 7 || i == 18 || i == 19 || i == 25)
			{
				TransSwitch trans = piece.AddComponent<TransSwitch>();
				trans.incoming = Make("Incoming", piece);
				trans.incoming.AddComponent<SpriteRenderer>();
				trans.outgoing = Make("Outgoing", piece);
				trans.outgoing.AddComponent<SpriteRenderer>();
			}
		}

		//3. Steph
		scene.steph = new GameObject("Steph");
		scene.steph.transform.position = new Vector3(5.1f, 0.15f, 0);
		scene.steph.AddComponent<Animator>();
		scene.steph.AddComponent<StephManager>();
		manager.steph = scene.steph;

		//4. Input, with the touch rects of an 800 x 480 screen
		GameObject input = new GameObject("Input");
		InputsKeyboard keyboard = input.AddComponent<InputsKeyboard>();
		InputsMobile mobile = input.AddComponent<InputsMobile>();
		// Rects are x, y, width, height from the bottom left: four 200 x 160 lane buttons along
		// the bottom edge and an 80 x 80 pause button in the top right (720 to 800, 400 to 480).
		// Hit tests exclude the right and top edges, so "touch 200 50" hits Touch2, not Touch1.
		mobile.Btn1 = Touch("Touch1", input, 0, 0, 200, 160);
		mobile.Btn2 = Touch("Touch2", input, 200, 0, 200, 160);
		mobile.Btn3 = Touch("Touch3", input, 400, 0, 200, 160);
		mobile.Btn4 = Touch("Touch4", input, 600, 0, 200, 160);
		mobile.PauseBtn = Touch("TouchPause", input, 720, 400, 80, 80);

		//5. The debug GUI holder
		scene.debugGui = keyboard.guiCont = new GameObject("Debug");
		// The debug holder starts hidden; Player lists it only while it is active.
		scene.debugGui.SetActive(false);

		//6. GameState and its GUI groups
		GameObject stateObject = new GameObject("GameState");
		GameState state = stateObject.AddComponent<GameState>();
		AudioSource fx = dj.sourceFX;
		AudioClip click = new AudioClip { name = "Click" };
		string[] names = { "HUD", "MainMenu", "PauseState", "GameOver", "Help", "Credits", "Highscores" };
		// The same array backs Player's groups and the state's guiSetup, so screen lines follow
		// this order: HUD, MainMenu, PauseState, GameOver, Help, Credits, Highscores.
		GameObject[] g = scene.groups = state.guiSetup = new GameObject[7];
		for(int i = 0; i < 7; i++)
		{
			g[i] = Make(names[i], stateObject);
			g[i].AddComponent<Remove>();
		}

		GUI_Score score = Label("Score", g[0], "Score: 0").AddComponent<GUI_Score>();
		score.multText = Label("Mult", g[0], "Mult: x1").GetComponent<UILabel>();
		string[] lanes = { "Lane1", "Lane2", "Lane3", "Lane4", "Pause" };
		for(int i = 0; i < 5; i++)
		{
			GameObject lane = Make(lanes[i], g[0]);
			// Lanes 0 to 3 are tagged Enemy1 to Enemy4; the fifth is tagged "pause".
			lane.tag = i < 4 ? "Enemy" + (i + 1) : "pause";
			lane.AddComponent<GameButtonsControls>();
		}

		// Every button plays the same click clip on the DJ's FX source.
		foreach(string b in new string[] { "Button_Play", "Button_Help", "Button_Credits", "Button_Settings", "Button_Highscores", "Button_Quit" })
		{
			Button(b, g[1], fx, click);
		}

		state.playBtn = Button("Button_Play_Pause", g[2], fx, click);
		state.quitBtn = Button("Button_Pause_Quit", g[2], fx, click);
		state.backBtn = Button("Button_Back", g[2], fx, click);
		state.ResetBtn = Button("Button_Play_Reset", g[2], fx, click);
		// Hidden at the start, so its Yes and No buttons can neither be found nor printed until it
		// is shown.
		state.AYSwindow = Make("AreYouSure", g[2]);
		state.AYSwindow.SetActive(false);
		Button("Button_AYS_Yes", state.AYSwindow, fx, click);
		Button("Button_AYS_No", state.AYSwindow, fx, click);
		// The UISlider goes on first, so the slider script added next sits beside it on the same
		// object.
		Make("MusicSlider", g[2]).AddComponent<UISlider>().gameObject.AddComponent<MusicSlider>();
		Make("SoundSlider", g[2]).AddComponent<UISlider>().gameObject.AddComponent<SoundSlider>();

		GameObject final = Label("FinalScore", g[3], "Final Score: 0");
		final.AddComponent<GameOverScore>();
		final.AddComponent<GameOverGUIcontrols>();
		Button("Button_PlayAgain", g[3], fx, click);
		state.scoreField = Make("NameField", g[3]);
		scene.nameField = state.scoreField.AddComponent<UIInput>();
		// This text becomes the field's default the first time a value is set, and shows again
		// whenever the value is empty.
		scene.nameField.label = Label("Submit_Label", state.scoreField, "Enter your Name").GetComponent<UILabel>();
		// Submitting the field, from Player's enter command, calls the score's submit method.
		EventDelegate.Add(scene.nameField.onSubmit, score.mySubmitFunction);
		state.subBtn = Button("Button_Submit", g[3], fx, click);
		state.subText = Label("Submitted", g[3], "Your score is in");

		Label("HelpText", g[4], "Hit the head enemy with its lane: Fire1 to Fire4, the lane buttons or a touch");
		// Several groups hold a Button_Back. "click Button_Back" reaches the one in the active
		// group; if two groups are active, it reaches the one created first.
		Button("Button_Back", g[4], fx, click);
		Label("CreditsText", g[5], "Made by the team");
		Button("Button_Back", g[5], fx, click);
		Label("Table", g[6], "").AddComponent<Highscores>();
		Button("Button_Back", g[6], fx, click);
		return scene;
	}

	/// <summary>
	/// The test scene: the particle and drum testers.
	/// </summary>
	public static Scenes BuildTest()
	{
		// The test scene holds only the testers, so every field of the returned Scenes stays null.
		Engine.Clear();
		GameObject testers = new GameObject("Testers");
		testers.AddComponent<ParticleTester>().pSys = Sparks();
		testers.AddComponent<drumTester>();
		return new Scenes();
	}

	static GameObject[] Sparks()
	{
		GameObject[] sparks = new GameObject[4];
		for(int i = 0; i < 4; i++)
		{
			sparks[i] = Prefab("Spark" + (i + 1));
			sparks[i].AddComponent<ParticleSystem>();
			sparks[i].AddComponent<Renderer>();
		}
		return sparks;
	}

	/// <summary>
	/// Marks the object as a prefab, which keeps it and its children out of the scene and its
	/// frames until Instantiate copies it in.
	/// </summary>
	static GameObject Prefab(string name)
	{
		GameObject prefab = new GameObject(name);
		Engine.Prefab(prefab);
		return prefab;
	}

	/// <summary>
	/// The parent is set after creation, and setting it keeps the world position, so the child
	/// stays at the world origin.
	/// </summary>
	static GameObject Make(string name, GameObject parent)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		return go;
	}

	static GameObject Label(string name, GameObject parent, string text)
	{
		GameObject go = Make(name, parent);
		go.AddComponent<UILabel>().text = text;
		return go;
	}

	static GameObject Button(string name, GameObject parent, AudioSource fx, AudioClip click)
	{
		GameObject go = Make(name, parent);
		MenuStateButtons button = go.AddComponent<MenuStateButtons>();
		button.SourceFX = fx;
		button.btn_Click = click;
		return go;
	}

	static GameObject Touch(string name, GameObject parent, float x, float y, float width, float height)
	{
		GUITexture texture = Make(name, parent).AddComponent<GUITexture>();
		texture.x = x;
		texture.y = y;
		texture.width = width;
		texture.height = height;
		return texture.gameObject;
	}
}
