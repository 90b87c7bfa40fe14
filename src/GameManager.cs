using UnityEngine;
using System.Collections;


public class GameManager : MonoBehaviour 
{	
	#region  GameState Variables
	public static float currDiff, diffTimer;
	
	//Only use Game Speed to move things in play! Otherwise the 'play' button won't work
	public static float GameSpeed, GameTime;	
	#endregion
	
	#region Enemy Variables
	//Enemies
	public GameObject EnemyGO;
	public 	static Vector3 enemySpawnPos;
	public static bool enemyTrigger;
	/// <summary>
	/// This queue is non-generic and holds enemy GameObjects in spawn order. The head is always the
	/// one the player must clear next.
	/// </summary>
	public static System.Collections.Queue quEnemies = new System.Collections.Queue(); // The Queue	
	
	public int[] randomisedEnemy;
	private int pattSel;
	
	//Takes type from the followin patterns, then randomizes it (i.e. 1 is always the first), caps it off at 4 (1,2,3,4)
	public static bool destroyEnemy;
	public static int currEnemy;
	#endregion Enemy Boolean
	
	#region Score Logic
	//Score Logic
	public static int score;
	public static int scoreMult;
	#endregion
	
	//Numbers to check if the input was correct
	public static bool[] input;
	
	#region Pattern & Player Variables
	//Steph!
	private int[][][] patterns;
	#endregion
	
	public GameObject steph;
	
	//Debug mode toggle
	public bool debugMode;
	public static bool globalDebug;
	
	//DJ Script
	public DJ djScript;
	public static bool stephDeathTrigger;
	
	// Use this for initialization
	void Start () 
	{
		//Automatically set Game State to the main menu so it doesn't have to be set via the inspector each time
		GameState.gameState = C.state_mainMenu;
		
		djScript = gameObject.GetComponent<DJ>();
		
		currDiff = 2;
		GameTime = 0;
		destroyEnemy = false;		
		enemySpawnPos = new Vector3(10, 0, 0);		
		
		randomisedEnemy = new int[4];
		
		score 		= 0;
		scoreMult 	= 1;
		input 		= new bool[4];
		
		SetupPatterns();
				
		stephDeathTrigger = false;
			
	}//END Start
	
	// Update is called once per frame
	void Update () 
	{			
		globalDebug = debugMode;
		
		//Update this regardless of state, buttons still use it
		GameSpeed = (currDiff * Time.deltaTime);
		GameTime += Time.deltaTime;		
		
		//Increase the Diff timer continuously - need multipliers based on time to fine tune the turns at full speed.
		if(GameState.gameState == C.state_playing)
		{
			// Difficulty rises by 0.1 per second up to 5 and by 0.05 per second after that, with
			// no upper limit.
			if(currDiff < 5)
			{
				currDiff += (Time.deltaTime / 10);
			}
			else
			{
				currDiff += (Time.deltaTime / 20);				
			}
		}
		
		//Spawn Enemies
		if(GameState.gameState == C.state_playing)
		{
			//Spawn a fresh batch if the queue is empty.
			if(quEnemies.Count == 0)
			{					
				SpawnEnemies();
			}
			//Spawns the enemies once in range 
			else if(enemyTrigger)
			{
				enemyTrigger = false;
				SpawnEnemies();
			}
		}//END Spawn Enemies
		
		
		//Change to die state when enemies hit the player - See Enemy.cs Destory for how this works
		if(quEnemies.Count > 0)
		{
			//Gets the game object from the queue without destroying it on the spot. 
			GameObject currEnemyObj = quEnemies.Peek() as GameObject;
			
			//Get the enemy instance
			Enemy THEenemy = currEnemyObj.GetComponent("Enemy") as Enemy;
			
			//Once the enemy moves past the player...
			if(currEnemyObj.transform.position.x <= -4 && !debugMode)
			{				
				//Trigger the animation for Steph Dying - On first crash
				if(!stephDeathTrigger)
				{
					stephDeathTrigger = true;
					
					//Trigger the appropriate death animation
					if(currEnemyObj.transform.position.y <= 0)
					{
						StephManager.oneBlockCrash = true;
					}
					else
					{
						StephManager.twoBlockCrash = true;						
					}
				}
				
				//...state to show yr dead LOL!
				GameState.gameState = C.state_lose;				
				//...turn off music
				DJ.currTrack = 3;				
			}			
			
			//Player has pressed one of the arrow keys for up/down/left/right
			//Need to have this inside of the above loop, otherwise leftover Enemy gameObjects will clog the system up with memory.
			if(destroyEnemy)
			{
				//Correct sprite type Up
				if(currEnemyObj.tag == "Enemy1" && currEnemy == 1)
				{
					// Points are added before any increase, so the last enemy of a pattern scores
					// at the old multiplier.
					score+= 1 * scoreMult;
					
					//Using a property in Enemy.cs to tell the GameManager to upgrade its score multiplier.
					if(THEenemy.scoreUp)
					{
						scoreMult++;
					}
					
					//Send a message to DJ to play the correct SFX - Correct
					djScript.enemyDest((currEnemy-1), true);
					
					THEenemy.Destroy();
					quEnemies.Dequeue();
				}
				//Correct sprite type Down
				else if(currEnemyObj.tag == "Enemy2" && currEnemy == 2)
				{
					score += 1 * scoreMult;
					
					//Using a property in Enemy.cs to tell the GameManager to upgrade its score multiplier.
					if(THEenemy.scoreUp)
					{
						scoreMult++;
					}
					
					//Send a message to DJ to play the correct SFX - Correct
					djScript.enemyDest((currEnemy-1), true);
					
					THEenemy.Destroy();
					quEnemies.Dequeue();
				}
				//Correct type Left
				else if(currEnemyObj.tag == "Enemy3" && currEnemy == 3)
				{
					score+= 1 * scoreMult;
					
					//Using a property in Enemy.cs to tell the GameManager to upgrade its score multiplier.
					if(THEenemy.scoreUp)
					{
						scoreMult++;
					}
					
					//Send a message to DJ to play the correct SFX - Correct
					djScript.enemyDest((currEnemy-1), true);
					
					THEenemy.Destroy();
					quEnemies.Dequeue();
				}
				//Correct type Right
				else if(currEnemyObj.tag == "Enemy4" && currEnemy == 4)
				{
					score+= 1 * scoreMult;
					
					//Using a property in Enemy.cs to tell the GameManager to upgrade its score multiplier.
					if(THEenemy.scoreUp)
					{
						scoreMult++;
					}
					
					//Send a message to DJ to play the correct SFX - Correct
					djScript.enemyDest((currEnemy-1), true);
					
					THEenemy.Destroy();
					quEnemies.Dequeue();
				}
				else //Wrong and doesn't match
				{
					//Send a message to DJ to play the correct SFX - Wrong
					djScript.enemyDest((currEnemy-1), false);
					
					// A wrong press does not dequeue, so the same head enemy stays to be matched
					// or to reach the player.
					scoreMult = 1; //Reset it on a wrong collect
					
					THEenemy.Wrong(currEnemy); //No need to de-queue if the wrong button is clicked - if you click wrong you're dead!
				}	
				
				//Reset the destorty bool
				destroyEnemy = false;
				
			}
		}
		
		// Input is read after matching, so a press is processed on the next frame.
		getInput();		
	}//END update
	
	//Checks the input boolean to see if the button was pressed!	
	void getInput()
	{
		// Every flag is checked, so if several are set in one frame the highest index wins
		// currEnemy.
		if(input[0])
		{
			destroyEnemy = true;
			currEnemy = 1;
			
			input[0] = false;
		}
		
		if(input[1])
		{
			destroyEnemy = true;
			currEnemy = 2;
			
			input[1] = false;
		}
		
		if(input[2])
		{
			destroyEnemy = true;
			currEnemy = 3;
			
			input[2] = false;
		}
		
		if(input[3])
		{
			destroyEnemy = true;
			currEnemy = 4;
			
			input[3] = false;
		}
	} //END getInput
	
	void SpawnEnemies()
	{
		enemySpawnPos = new Vector3(10, 0, 0);
	
		//Determine which sprites are in the pattern
		for(int i=0; i < 1; i++)
		{
			//Get a random pattern
			pattSel = Random.Range(0, patterns.Length);
			
			//1st randomized sprite
			randomisedEnemy[0] = Random.Range(0,4);
				
			//2nd randomized sprite
			do
			{
				// The do-while loops create a random order of the four types 0 to 3 with no
				// repeats. Pattern cell values 0 to 3 index into this order.
				randomisedEnemy[1] = Random.Range(0,4);
			}
			while(randomisedEnemy[1] == randomisedEnemy[0]);	
		
			//3rd randomized sprite
			do
			{
				randomisedEnemy[2] = Random.Range(0,4);
			}
			while(randomisedEnemy[2] == randomisedEnemy[0] || randomisedEnemy[2] == randomisedEnemy[1]);	
				
			//4th randomized sprite
			do
			{
				randomisedEnemy[3] = Random.Range(0,4);
			}
			while(randomisedEnemy[3] == randomisedEnemy[0] 
				|| randomisedEnemy[3] == randomisedEnemy[1] 
				|| randomisedEnemy[3] == randomisedEnemy[2]);		
				
			//Make sure it's in the range it's allowed to be in - game time for the range
			if(patterns[pattSel][0][0] > GameTime || patterns[pattSel][0][1] < GameTime)
			{
				i--;
			}
		}
				
		//The last row that holds enemies ends the pattern, as some patterns close on empty rows
		int lastRow = patterns[pattSel].Length-1;
		while(patterns[pattSel][lastRow].Length == 0)
		{
			lastRow--;
		}
		
		// Row 0 holds the time window, so enemy rows start at 1 and are placed 3 units apart from
		// x 13.
		for(int row=1; row < patterns[pattSel].Length; row++)
		{
			//Starting position rests where the vertical is at zero. We increment this downwards by -1 for each down press.
			enemySpawnPos = new Vector3(10, -0.5f, 0);
			//Incrementing right by 3 for each row
			enemySpawnPos = new Vector3(10 + (3 * row), ((1*(patterns[pattSel][row].Length))-1.35f), 0);
			
			for(int column=0; column < patterns[pattSel][row].Length; column++)
			{			
				//Make a prefab
				GameObject newEnemy = Instantiate(EnemyGO, enemySpawnPos, transform.rotation) as GameObject;
				
				//Get the instance
				Enemy THEenemy = newEnemy.GetComponent("Enemy") as Enemy;
								
				//Setup the prefab
				if(row == lastRow && column == (patterns[pattSel][row].Length-1))
				{
					THEenemy.Setup(randomisedEnemy[patterns[pattSel][row][column]], true);	
				}
				else
				{
					THEenemy.Setup(randomisedEnemy[patterns[pattSel][row][column]], false);	
				}							
				
				//Put it in a queue so then we can use it as a reference for matching the sprite type when arrow key input is registered
				quEnemies.Enqueue(newEnemy);
				
				//Go down in the y index by one, as column is going down
				enemySpawnPos = new Vector3(enemySpawnPos.x, enemySpawnPos.y-1, enemySpawnPos.z);
			}
			
			
		}			
	} //END SpawnEnemies
	
	public static void resetGame()
	{
		
		//Enemies
		for(int i = quEnemies.Count, j=0; j < i; j++)
		{
			GameObject firstEnemy = quEnemies.Peek() as GameObject;
			
			//Get the instance of the enemy 
			Enemy THEenemy = firstEnemy.GetComponent("Enemy") as Enemy;
			
			THEenemy.Destroy();
			quEnemies.Dequeue();
		
		}	
		
		GameTime = 0;
		scoreMult = 1;
		score = 0;
		currDiff = 3;
		
		//Bring background back into place
		BackgroundManager.resetBool = true;		
		
		//Reset Steph back to her original position
		StephManager.stephResetBool = true;
		
		//reset Steph's death anim
		stephDeathTrigger = false;
		
	}//END ResetGame

	
	void SetupPatterns()
	{
		//Patterns!
		//Active time of the pattern .. 2D array!
		//All arrays are bookmarked with curly brackets
		
		//Pattern channel
		patterns = new int[][][]
		{
			//Pattern for press right to begin game
			new int[][]
			{
				//Pattern Settings - start time [0], finish time [1] 
				new int[] { 0, 30 },
				//First "row"
				new int[0],			
				new int[] { 1 },
				//Second "Row"
				new int[0],		
				new int[] { 1 }
			},							
			
			//Pattern straight line
			new int[][]
			{
				//Pattern Settings - start time [0], finish time [1] 
				new int[] { 10, int.MaxValue },
				//First "row"
				new int[] { 1 },
				//Second "Row"
				new int[] { 1 },
				//Third "Row"
				new int[] { 1 },
				//Fourth "Row"
				new int[] { 1 },
				//Fith "Row"
				new int[] { 1 },
				//Sith "Row"
				new int[] { 1 },
			},
			
			//Pattern basic easy (diff 2-4)
			new int[][]
			{
				//Pattern Settings - start time [0], finish time [1] 
				new int[] { 15, 60 },
				//First "row"
				new int[] { 1 },
				//Second "Row"
				new int[0],
				//Third "Row"
				new int[0],
				//Fourth "Row"
				new int[1],
				//Fifth "Row"
				new int[1],
			},
			
			//Pattern mid - Steph chaos (game time 15s-60s)
			new int[][]
			{
				//Pattern Settings - start time [0], finish time [1] 
				new int[] { 15, 60 },
				//First "row"
				new int[] { 1 },
				//Second "Row"
				new int[] { 1 },
				//Third "Row"
				new int[0],
				//Fourth "Row"
				new int[1],
			},
			
			//Pattern mid - Steph chaos (game time 15s-100s)
			new int[][]
			{
				//Pattern Settings - start time [0], finish time [1] 
				new int[] { 15, 100 },
				//First "row"
				new int[0],
				//Second "Row"
				new int[0],
				//Third "Row"
				new int[] { 1 ,1 ,1},
				//Fourth "Row"
				new int[0],
				//Fifth "Row"
				new int[0],
			},
			
			//Pattern mid non straight
			new int[][]
			{
				//Pattern Settings - start time [0], finish time [1] 
				new int[] { 30, 100 },
				//First "row"
				new int[0],
				//Second "Row"
				new int[0],
				//Third "Row"
				new int[] { 1, 0 },
				//Fourth "Row"
				new int[0],
				//Fifth "Row"
				new int[0],
			},
			
			//Pattern mid non straight II
			new int[][]
			{
				//Pattern Settings - start time [0], finish time [1] 
				new int[] { 30, 100 },
				//First "row"
				new int[0],
				//Second "Row"
				new int[2],
				//Third "Row"
				new int[0],
				//Fourth "Row"
				new int[] { 1, 1 },
				//Fifth "Row"
				new int[0],				
			},
					
			//Pattern difficult easy spam
			new int[][]
			{
				//Pattern Settings - start time [0], finish time [1] 
				new int[] { 60, int.MaxValue },
				//First "row"
				new int[1],
				//Second "Row"
				new int[] { 1 },
				//Third "Row"
				new int[] { 2 },
				//Fourth "Row"
				new int[] { 3 },			
			},
			
			//Pattern difficult mixed - from backlog
			new int[][]
			{
				//Pattern Settings - start time [0], finish time [1] 
				new int[] { 100, int.MaxValue },
				//First "row"
				new int[] { 1,2 },
				//Second "Row"
				new int[] { 2,1 },
				//Third "Row"
				new int[] { 3, 1 },
				//Fourth "Row"
				new int[] { 1, 1 },	
			},
			
			//Pattern (all group spam) - from backlog 
			new int[][]
			{
				//Pattern Settings - start time [0], finish time [1] 
				new int[] { 120, int.MaxValue },
				//First "row"
				new int[] { 1, 2, 3 },
				//Second "Row"
				new int[] { 1, 1 },
				//Third "Row"
				new int[] { 1, 1, 1 }			
			},		
			
			
		};
	}//END SetupPatterns
}//END GameManager Class
