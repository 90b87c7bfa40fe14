using UnityEngine;

/// <summary>
/// Keyboard and axis input for the four lanes, plus the pause key, the quit key and the debug key.
/// </summary>
public class InputsKeyboard : MonoBehaviour 
{
	//This won't go around well on most systems, accepted ONLY if test device/system can mimic what player will be playing on

	private bool key1 = false;
	private bool key2 = false;
	private bool key3 = false;
	private bool key4 = false;

	// gameState debug gui holding object
	public GameObject guiCont;

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{

		if (GameState.gameState == C.state_playing) 
		{
			// Each key flag latches on the first frame its axis is non-zero, so holding the key
			// reports one hit, not one per frame. The else-if chain means at most one lane
			// registers per frame.
			if (Input.GetAxis("Fire1") > 0f && !key1) 
			{
				key1 = true;
				GameManager.input[0] = true;
			}
			else if (Input.GetAxis("Fire2") > 0f && !key2)
			{
				key2 = true;
				GameManager.input[1] = true;
			}
			else if (Input.GetAxis("Fire3") > 0f && !key3)
			{
				key3 = true;
				GameManager.input[2] = true;
			}
			else if (Input.GetAxis("Fire4") > 0f && !key4)
			{
				key4 = true;
				GameManager.input[3] = true;
			}
			
		}

		// The pause key pauses play and resumes it; in the settings opened from the main menu it does nothing.
		if (Input.GetKeyDown("p")) 
		{
			if (GameState.gameState == C.state_playing)
				GameState.gameState = C.state_paused;
			else if (GameState.gameState == C.state_paused && !GameState.fromMain)
				GameState.gameState = C.state_playing;
		}

		//needed for testing on one device
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Application.Quit();
		}

		
		
		//check if the token is still available
		if (Input.GetAxis("Fire1") == 0f && key1) 
		{
			key1 = false;
		}
		
		
		
		//check if the token is still available
		if (Input.GetAxis("Fire2") == 0f && key2) 
		{
			key2 = false;
		}
		
		
		
		//check if the token is still available
		if (Input.GetAxis("Fire3") == 0f && key3) 
		{
			key3 = false;
		}
		
		
		
		//check if the token is still available
		if (Input.GetAxis("Fire4") == 0f && key4) 
		{
			key4 = false;
		}

		// The debug GUI toggles only when the global debug flag is set.
		if (Input.GetKeyDown("d") && GameManager.globalDebug) 
		{
			if (guiCont.activeSelf)
				guiCont.SetActive(false);
			else
				guiCont.SetActive(true);
		}

	}
}
