/*
 * Shows the five stored high scores on this object's label, rebuilding the text from PlayerPrefs
 * every frame, so it reflects whatever SaveLoad last wrote.
 */
using UnityEngine;

public class Highscores : MonoBehaviour
{
	string highScore1;
	string highScore2;
	string highScore3;
	string highScore4;
	string highScore5;

	UILabel scoreText;

	void Start () 
	{
		scoreText = GetComponent("UILabel") as UILabel;
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Each entry reads "name: score" on its own line, with slot 0 first, as SaveLoad writes
		// slots in descending order.
		highScore1 = PlayerPrefs.GetString("Name0") + ": " + PlayerPrefs.GetInt("Score0") + "\n";
		highScore2 = PlayerPrefs.GetString("Name1") + ": " + PlayerPrefs.GetInt("Score1") + "\n";
		highScore3 = PlayerPrefs.GetString("Name2") + ": " + PlayerPrefs.GetInt("Score2") + "\n";
		highScore4 = PlayerPrefs.GetString("Name3") + ": " + PlayerPrefs.GetInt("Score3") + "\n";
		highScore5 = PlayerPrefs.GetString("Name4") + ": " + PlayerPrefs.GetInt("Score4") + "\n";

		scoreText.text = highScore1 + highScore2 + highScore3 + highScore4 + highScore5;
	}
}
