using UnityEngine;

/// <summary>
/// Drives the menu screens from the static gameState number. Each frame it shows one GUI group and
/// lets the groups that should go hide themselves through their Remove timers.
/// </summary>
public class GameState : MonoBehaviour 
{
	//Set the first game state to Main Menu
	public static int gameState;

	public static bool fromMain = false;

	public static bool submitClick = false;

	#region GUI ELEMENTS

	//GUI object reference for buttons to be toggled
	public GameObject playBtn;
	public GameObject quitBtn;
	public GameObject backBtn;
	public GameObject ResetBtn;
	public GameObject subBtn;
	public GameObject subText;

	public GameObject scoreField;

	public GameObject AYSwindow;

	#endregion



	public GUISkin guiSkin;
	public GUISkin scoreSkin;

	#region GUI ARRAY STATES

	/// <summary>
	/// The index order matters, because Update addresses each group by a fixed slot from 0 to 6.
	/// </summary>
	public GameObject[] guiSetup;									//The array needs to be filled in the editor with GUI groups
	public static GameObject[] guiState;	
	private Remove[] r;												//Variables to store the gui and the array

	#endregion

	public static float musicSlider = 1;							//Used to set music slider value
	public static float soundSlider = 1;							//^

	//Called at initilisation
	void Start () 
	{
		//Check if Highscores are present
		if(PlayerPrefs.GetInt("Score0") > 0)
		{
			//Load highscores if there are highscores in the PlayerPrefs
			SaveLoad.Load();
		}
		else
		{
			//Otherwise load default highscores
			SaveLoad.SetDefault();		
		}

		#region GUI SETUP

		//Place the gui groups in play into an array at same length as the original array in the editor
		guiState = new GameObject[guiSetup.Length];
		// One Remove per group, in the same order, so that r[i] always belongs to guiState[i].
		r = new Remove[guiSetup.Length];

		//Make all groups dissapear for now
		for(int i = 0; i < guiSetup.Length; i++)
		{
			guiState[i] = guiSetup[i];
			NGUITools.SetActive(guiState[i], false);	
			// Every group is hidden at start, so a group only appears when its state enables it in
			// Update.
			r[i] = guiState[i].GetComponent("Remove") as Remove;
		}	

		#endregion
	}

	//Called every update after start
	void Update () 
	{
		// The state screen is enabled every frame. The other groups are handed to Remove.me, which
		// hides each one only after its delay has passed.
		switch(gameState)
		{
			//PLAYING
		case 0:
			NGUITools.SetActive(guiState[0], true);

			// The main menu group in slot 1 lingers for about four seconds into play before it is
			// hidden. The other groups go after about one frame past zero seconds.
			r[1].me(4);
			r[2].me(0);
			r[3].me(0);
			r[4].me(0);
			break;

			//SETTINGS
		case 1:
			NGUITools.SetActive(guiState[2], true);

			r[1].me(0);
			r[0].me(0);

			// Settings opened from the main menu shows Back and Reset. Opened from play, it shows
			// Play and Quit instead.
			if(fromMain == true)
			{
				NGUITools.SetActive(playBtn,false);
				NGUITools.SetActive(quitBtn,false);
				NGUITools.SetActive(backBtn, true);
				NGUITools.SetActive(ResetBtn,true);

				// While the reset confirmation is open, Back is hidden so the dialog has to be
				// answered first.
				if(MenuStateButtons.AreYouSure == true)
				{
					NGUITools.SetActive(AYSwindow,true);
					NGUITools.SetActive(backBtn, false);
				}
				else
				{
					NGUITools.SetActive(AYSwindow,false);
					NGUITools.SetActive(backBtn, true);
				}

			}
			else if(fromMain == false)
			{
				NGUITools.SetActive(playBtn,true);
				NGUITools.SetActive(quitBtn,true);
				NGUITools.SetActive(backBtn,false);
				NGUITools.SetActive(ResetBtn,false);
			}
			break;

			//MAIN MENU
		case 2:
			NGUITools.SetActive(guiState[1], true);

			r[0].me(0);
			r[2].me(0);
			r[3].me(0);
			r[4].me(0);
			r[5].me(0);
			r[6].me(0);
			break;

			//GAME OVER
		case 3:
			NGUITools.SetActive(guiState[3], true);

			r[0].me(0);
			r[1].me(0);
			r[2].me(0);
			r[4].me(0);
			r[5].me(0);

			// The name entry is offered only when the score beats the fifth place. That is the
			// same test SaveLoad.Save applies.
			if(GameManager.score > SaveLoad.score[4].playerScore)
			{
				NGUITools.SetActive(scoreField,true);

				if(submitClick == false)
				{
					NGUITools.SetActive(subBtn,true);
					NGUITools.SetActive(subText,false);
				}
			}
			else
			{
				NGUITools.SetActive(scoreField,false);
				NGUITools.SetActive(subText,false);
				NGUITools.SetActive(subBtn,false);
			}

			// This runs after the check above, so once a score is submitted the field stays
			// visible with the confirmation text and no submit button.
			if(submitClick == true)
			{
				NGUITools.SetActive(scoreField,true);
				NGUITools.SetActive(subBtn,false);
				NGUITools.SetActive(subText,true);
			}

			break;

			//LOCAL HIGHSCORES
		case 4:
			NGUITools.SetActive(guiState[6], true);

			r[1].me(0);
			r[2].me(0);
			break;

			//GLOBAL HIGHSCORE
		case 5:
			break;

			//HELP SCREEN
		case 6:
			NGUITools.SetActive(guiState[4], true);

			r[1].me(0);
			r[2].me(0);
			break;

			//CREDITS
		case 7:
			NGUITools.SetActive(guiState[5], true);

			r[1].me(0);
			r[2].me(0);
			break;

			//TESTING GAME MODE
		case 8:
			break;

			//FAIL SAFE
		default:
			// Any unknown state number falls back to the main menu.
			gameState = C.state_mainMenu;
			break;
		}
	
	}
}
