using UnityEngine;

//This is used to hold the values for names and scores, Name string and score int
public class HighscoreHolder
{
	/// <summary>
	/// One row of the five-entry highscore table.
	/// </summary>
	public string playerName;
	public int playerScore;
}
