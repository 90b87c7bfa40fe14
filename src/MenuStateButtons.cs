using UnityEngine;

/// <summary>
/// Menu button actions, chosen by the clicked object's name. A rename in the scene silently breaks
/// the match.
/// </summary>
public class MenuStateButtons : MonoBehaviour
{

	public static bool AreYouSure = false;

	public AudioClip btn_Click;     //The sound file for when a button is clicked
	public AudioSource SourceFX;    //Where the sound is played

	private void OnClick()
	{
		//Play the "Button_Click" sound
		SourceFX.PlayOneShot (btn_Click, DJ.soundSlider);

		//"If the button named Button_Play..." from Main Menu
		if (name == "Button_Play")
		{
			//"Change the game state to playing"
			GameState.gameState = C.state_playing;

			//"Set the variable fromMain to false"
			GameState.fromMain = false;

			// A new run clears the submit flag, so the game-over screen offers submission again.
			GameState.submitClick = false;

			//"Change track from main menu and paused"
			DJ.currTrack = 1;


		}
		//"If the button named Button_Help..." from Main Menu
		else if (name == "Button_Help")
		{
			//"Change the game state to Tutorial"
			GameState.gameState = C.state_helpScreen;
		}
		//"If the button named Button_Credits..." from Main Menu
		else if (name == "Button_Credits")
		{
			//Change the game state to Credits
			GameState.gameState = C.state_creditScreen;
		}
		//"If the button named Button_Settings..." from Main Menu
		else if (name == "Button_Settings")
		{
			//"Change the game state to Settings state"
			GameState.gameState = C.state_paused;

			//"Set the variable fromMain to true"
			GameState.fromMain = true;
		}
		//"If the button named Button_Back..." from Settings
		else if (name == "Button_Back")
		{
			//"Change the game state to main menu"
			GameState.gameState = C.state_mainMenu;
			// Returning to the main menu clears the score for the next run.
			GameManager.score = 0;

		}
		//"If the button named Button_Highscores..."
		else if (name == "Button_Highscores")
		{
			GameState.gameState = C.state_localHigh;
		}

		else if (name == "Button_Play_Pause")
		{
			GameState.gameState = C.state_playing;

			// Finds the pause group by name each click. This requires an active object named
			// PauseState.
			Remove rPause = GameObject.Find("PauseState").GetComponent<Remove>();
			rPause.me (0);
		}

		else if (name == "Button_Pause_Quit")
		{
			// The game is reset before the state changes, so the menu never sees the old run.
			GameManager.resetGame();
			GameState.gameState = C.state_mainMenu;
			DJ.currTrack = 3;
		}

		else if (name == "Button_Play_Reset")
		{
			AreYouSure = true;
		}
			
		else if (name == "Button_Submit")
		{
			UILabel l = GameObject.Find("Submit_Label").GetComponent<UILabel>();
			
			// The name is taken from the label text, which may still be its placeholder.
			SaveLoad.myName = l.text;

			// Save runs only when the score beats fifth place. The submitted flag is set either
			// way.
			SaveLoad.Save();
			GameState.submitClick = true;
		}
		//"If the button named Button_Quit..." from Main Menu
		else if (name == "Button_Quit")
		{
			//Quit the game
			Application.Quit();
		}

		else if (name == "Button_AYS_Yes")
		{
			// Overwrites both the stored and the in-memory table with the defaults.
			SaveLoad.SetDefault();
			AreYouSure = false;
		}

		else if (name == "Button_AYS_No")
		{
			AreYouSure = false;

		}

		else if (name == "Button_PlayAgain")
		{
			GameManager.resetGame();
			GameState.gameState = C.state_playing;
			DJ.currTrack = 1;
			// The score is cleared again after resetGame before the new run starts.
			GameManager.score = 0;
		}

	}
}
