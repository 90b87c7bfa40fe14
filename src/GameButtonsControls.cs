/*
 * While the game is playing, a click on this object sets one of four shared GameManager.input
 * flags chosen by its tag, or pauses the game.
 */
using UnityEngine;

public class GameButtonsControls : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnClick ()
	{
		if (GameState.gameState == C.state_playing)
		{
			// Tag EnemyN maps to input index N minus one, so Enemy4 sets input[3].
			if (tag == "Enemy4")
			{
				GameManager.input[3] = true;
			}
			else if (tag == "Enemy3")
			{
				GameManager.input[2] = true;
			}
			else if (tag == "Enemy2")
			{
				GameManager.input[1] = true;
			}
			else if (tag == "Enemy1")
			{
				GameManager.input[0] = true;
			}
			else if (tag == "pause")
			{
				GameState.gameState = C.state_paused;
			}
		}

	}
}
