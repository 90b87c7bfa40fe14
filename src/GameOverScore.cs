using UnityEngine;

/// <summary>
/// Shows the final score, refreshed every frame from GameManager.score.
/// </summary>
public class GameOverScore : MonoBehaviour 
{
	string highScore1;
	string highScore2;
	string highScore3;
	string highScore4;
	string highScore5;

	UILabel FinalscoreText;
	// Use this for initialization
	void Start () 
	{
		FinalscoreText = GetComponent("UILabel") as UILabel;
	}
	
	// Update is called once per frame
	void Update () 
	{
		FinalscoreText.text = "Final Score: " + GameManager.score;
	}
}
