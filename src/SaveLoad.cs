/*
 * Keeps the top five high scores in a static list mirrored in PlayerPrefs keys Name0 to Name4 and
 * Score0 to Score4. Load appends the stored entries and SetDefault replaces the list with five
 * defaults and writes them back. Save needs at least five entries in the list.
 */
using UnityEngine;
using System.Collections.Generic;

public class SaveLoad : MonoBehaviour 
{
	public static string myName = "Enter your Name";
	/// <summary>
	/// Six is only the starting capacity, not a limit on entries.
	/// </summary>
	public static List<HighscoreHolder> score = new List<HighscoreHolder>(6);
	private static string[] defaultName = {"Minotro", "Morgan", "Casey", "Robin", "Homeless Guy"};
	private static int[] defaultScore = {1000, 500, 250, 100, 50};

	public static void Save()
	{
		// A score must beat the fifth entry to get in; a score of 100 against a fifth of 100 is
		// dropped.
		if (GameManager.score > score[4].playerScore)
		{	
			score.Add(new HighscoreHolder{playerName = myName, playerScore = GameManager.score});

			Debug.Log ("You got a highscore");

			// Sorts from highest to lowest score, and equal scores compare as zero.
			score.Sort((s1, s2) => (s2.playerScore == s1.playerScore)? 0 : (s2.playerScore > s1.playerScore) ? 1 : -1 );


			// With five entries plus the new one the count is six, so removing index 5 drops the
			// lowest score.
			while(score.Count >= 6)
			{
				score.RemoveAt(5);
			}

			for(int i = 0; i < 5; i++)
			{
				PlayerPrefs.SetString("Name" + i, score[i].playerName);
				PlayerPrefs.SetInt("Score" + i, score[i].playerScore);
			}

		}
	}

	public static void Load()
	{
		for(int i = 0; i < 5; i++)
		{
			score.Add(new HighscoreHolder{playerName = PlayerPrefs.GetString("Name" + i), playerScore = PlayerPrefs.GetInt("Score" + i)});
		}
	}

	public static void SetDefault()
	{
		while(score.Count > 0)
		{
			score.RemoveAt(0);
		}

		score.Add(new HighscoreHolder{playerName = defaultName[0], playerScore = defaultScore[0]});
		score.Add(new HighscoreHolder{playerName = defaultName[1], playerScore = defaultScore[1]});
		score.Add(new HighscoreHolder{playerName = defaultName[2], playerScore = defaultScore[2]});
		score.Add(new HighscoreHolder{playerName = defaultName[3], playerScore = defaultScore[3]});
		score.Add(new HighscoreHolder{playerName = defaultName[4], playerScore = defaultScore[4]});

		for(int i = 0; i < 5; i++)
		{
			PlayerPrefs.SetString("Name" + i, score[i].playerName);
			PlayerPrefs.SetInt("Score" + i, score[i].playerScore);
		}

	}

}
