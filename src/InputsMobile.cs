/*
 * During play, each touch that begins this frame is hit-tested against four button textures; a hit
 * flags GameManager to destroy an enemy and records which button, numbered 1 to 4, in currEnemy.
 */
using UnityEngine;

public class InputsMobile : MonoBehaviour
{
	//This will be used for nominal button stuff

	public GameObject Btn1;
	public GameObject Btn2;
	public GameObject Btn3;
	public GameObject Btn4;
	public GameObject PauseBtn;

	/// <summary>
	/// Index of the touch last looked at, so after a playing frame with touches it equals
	/// touchCount minus one.
	/// </summary>
	public static int currentTouch = 0;

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{


		if (GameState.gameState == C.state_playing) 
		{
			for(int i = 0; i < Input.touchCount; i++)
			{
				currentTouch = i;

				if(Input.GetTouch(i).phase == TouchPhase.Began)
				{
					// Only the first button in this chain whose texture contains the point counts,
					// and buttons without a GUITexture are skipped.
					if(Btn1.guiTexture != null && Btn1.guiTexture.HitTest(Input.GetTouch(i).position))
					{
						GameManager.destroyEnemy = true;
						GameManager.currEnemy = 1;
					}
					else if(Btn2.guiTexture != null && Btn2.guiTexture.HitTest(Input.GetTouch(i).position))
					{
						GameManager.destroyEnemy = true;
						GameManager.currEnemy = 2;
					}
					else if(Btn3.guiTexture != null && Btn3.guiTexture.HitTest(Input.GetTouch(i).position))
					{
						GameManager.destroyEnemy = true;
						GameManager.currEnemy = 3;
					}
					else if(Btn4.guiTexture != null && Btn4.guiTexture.HitTest(Input.GetTouch(i).position))
					{
						GameManager.destroyEnemy = true;
						GameManager.currEnemy = 4;
					}

					// Pause is tested outside the button chain, so one touch can both flag an
					// enemy and pause the game.
					if (PauseBtn.guiTexture != null)
					{
						if (PauseBtn.guiTexture.HitTest(Input.GetTouch(i).position))
						{
							Debug.Log ("Paused Pressed");
							GameState.gameState = C.state_paused;
						}
					}
				}
			}
		}
	}
}
