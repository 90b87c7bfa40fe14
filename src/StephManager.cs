/*
 * Sets the Animator's "state" integer from the game state. While playing, the character moves
 * along negative x by GameManager.GameSpeed each frame until x falls below -4.6, then state 1 is
 * set. On losing, static crash flags set elsewhere choose state 2 or 3, otherwise 5. Every other
 * game state sets 0.
 */
using UnityEngine;

public class StephManager : MonoBehaviour 
{
	Animator animator;

	AnimationState StephRun;

	public static bool oneBlockCrash;
	public static bool twoBlockCrash;
	public static bool stephResetBool;

	// Use this for initialization
	void Start ()
	{
		animator = this.GetComponent<Animator>();

		stephResetBool = false;

		oneBlockCrash = false;
		twoBlockCrash = false;
	}
	
	// Update is called once per frame
	void Update () 
	{


		if(GameState.gameState == C.state_playing ||
		   GameState.gameState == C.state_lose)
		{

			//deciding between crash types
			if (GameState.gameState == C.state_lose)
			{
				// The flag is cleared here, so on the next losing frame neither flag is set and
				// the state becomes 5.
				if (oneBlockCrash)
				{
					animator.SetInteger("state", 2);
					oneBlockCrash = false;
				}
				else if (twoBlockCrash)
				{
					animator.SetInteger("state", 3);
					twoBlockCrash = false;
				}
				else
				{
					animator.SetInteger("state", 5);
				}
			}

			//Moving Stickman position at beginning
			else if (this.transform.position.x >= -4.6f)
			{
				this.transform.Translate(-GameManager.GameSpeed, 0, 0);
			}
			else
			{
				animator.SetInteger("state", 1);
			}

		}

		else
		{
			animator.SetInteger("state", 0);
		}

		if (stephResetBool)
		{
			StephReset();
		}

	}

	public void StephReset()
	{
		// Puts the character back at x 5.1, to the right of the -4.6 stop, so the walk-in runs
		// again the next time play starts.
		this.transform.position = new Vector3(5.1f, 0.15f, 0);
		animator.SetInteger("state", 0);
		stephResetBool = false;

		oneBlockCrash = false;
		twoBlockCrash = false;
	}
}
