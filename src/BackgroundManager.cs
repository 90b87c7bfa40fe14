using UnityEngine;

public class BackgroundManager : MonoBehaviour 
{
	//Array of Array Objects storing background set-pieces
	private	Layer[][]			Backgrounds;
	
	//An array of areas, and each area having its own layers
	private Area[]				Areas;
	
	//Foreground
	private Layer				Foreground;
	
	//BG GameObject Prefabs							
	public GameObject[]			SetPieces;												//Prefab sprites used by the UsablePieces arrays
	private GameObject[]		UsablePieces;											//An array of GameObjects
	private GameObject[]		UsablePieces2;											//Particle Support
	
	//Static positions for layers - present, future, and finish
	private Vector3				spawnPos1;
	private Vector3				spawnPos2;
	private Vector3				spawnPos3;
	private Vector3				finishPos;	
	
	//Offset variables
	private Vector3				transSpawnPosOutgoing;									//From the current background
	private Vector3				transSpawnPosIncoming;									//From the new background
	
	//Logic Switches
	public int					currArea;												//Ref ID for current area - spawns in at the beginning of the game
	public int					newArea;												//Ref ID for new area
	/// <summary>
	/// Set in Update once the foreground loops while transitioning; it is consumed the following
	/// frame.
	/// </summary>
	private	bool				swapArea;												//Indicates the end of a background scroll, as such we swap the newArea to currArea
	private bool				transitioning;											//During the incoming background, the current background is transitioning offscreen
	/// <summary>
	/// Incremented each time the foreground wraps; at 1 transition pieces are reset, at 2 a new
	/// area is chosen, and at 4 it returns to 0.
	/// </summary>
	private int					backgroundTimer;										//Background cycles through a set of 4 events (curr, curr, trans+newBG, curr) before spawning a final currBG and swapping the incoming to current
	private bool				isStatic;												//Stop parallax scroll if the background is to become stationary
	public float				screenOffset; 											//Distance between game objects on either side of the screen				
	//BG Input
	public static bool			resetBool;												//Reset ALL Backgrounds to their original positions	
	
	//Particle Support
	private ParticleLayer		Pl;														//Storage for P.L. class
	/// <summary>
	/// Stops the count-2 branch from choosing a new area on every frame while backgroundTimer
	/// remains 2.
	/// </summary>
	private	bool				ThirdTimeTrigger;
	public static int 			currRegion;
	private int					regionCounter;
	private TransSwitch			transSwitcher;
	private	bool				childInFront;
	
	//Debug
	public 				bool	debug;	//Enables the debug mode
	public				int		debugBGOverwrite;												//Overwrite the first background spawn with an ID parameter
	
	//Initializer
	void Start()
	{
		//Boolean setup for BG scrolling
		resetBool = false;
		
		//Setup Switches
		currArea = 1;
		swapArea = false;
		transitioning = false;
		
		//Region/Particle Setup
		ThirdTimeTrigger		=		true;
		// Choosing the start area rejects any area whose Region equals currRegion, so the first
		// area always comes from region 0 here.
		currRegion				=		1; //begin on river region, doesn't matter as this only switched on sunset 
		regionCounter			=		-1; //doesn't have to be -1 since currRegion is begining on forest, just that we need it to count up to two or so before switching
		
		//Position of the bottom-left background game object
		spawnPos1 = new Vector3(0, 0, 0);
		//Positions on the background game objects across the screen (In Unity3D units)
		spawnPos2 = new Vector3(screenOffset, 0, 0);
		// With screenOffset 20 the slots are at 0, 20 and 40, and finishPos is at -20.
		spawnPos3 = new Vector3(screenOffset*2, 0, 0);
		finishPos = new Vector3(-screenOffset, 0, 0);
		//Transition Spawn Positions
		transSpawnPosOutgoing = new Vector3(((screenOffset / 2) + (screenOffset * 2)), 0, 0);
		transSpawnPosIncoming = new Vector3(((screenOffset / 2) + (screenOffset * 2)), 0, 0);
		
		//Crate usable pieces based on the set pieces
		UsablePieces = new GameObject[SetPieces.Length];
		UsablePieces2 = new GameObject[SetPieces.Length]; 	//Particle Support
		
		backgroundTimer = 0;
		
		
		for(int SP = 0; SP < SetPieces.Length; SP++)
		{
			//Get the prefabs, then make them a child object of set pieces
			//First
			UsablePieces[SP] = Instantiate(SetPieces[SP], spawnPos1, transform.rotation) as GameObject;
			//Second - for when first piece is moving offscreen. This is for particle support, by default just disabled
			UsablePieces2[SP] = Instantiate(SetPieces[SP], spawnPos2, transform.rotation) as GameObject;	
			// The second copy is parented to the first, so it moves with it and its transform
			// position is world-space, set relative to the parent's motion.
			UsablePieces2[SP].transform.parent = UsablePieces[SP].transform;
			
		}			
		
		//Create layers from the available Set Pieces on the GameObject array on the Background class controller
		Areas = new Area[8];
		Layer[] L1 = new Layer[7];
		
		L1[0] = new Layer(0.2f, 9, 0);
		L1[1] = new Layer(0.8f, 1,	0);
		L1[2] = new Layer(1, 2, 0);
		L1[3] = new Layer(1, 3, 0);
		L1[4] = new Layer(0.4f, 4, 0);
		//Hills and Forest Particle effect
		L1[5] = new Layer(1f,23, 1);
		L1[6] = new Layer(0.8f,22, 1);
		
		// Areas 0 to 2 are parallax areas; 3 to 7 are static. Selection in Update alternates
		// between the two kinds.
		Areas[0] = new Area(L1, -1, -1, true, 0);
		
		Layer[] L2 = new Layer[6];
		L2[0] = new Layer(0.3f, 10, 0);
		L2[1] = new Layer(0.5f, 11, 0);
		L2[2] = new Layer(0.8f, 12, 0);
		L2[3] = new Layer(1, 13, 0);
		//Seaweed Particle Effect
		L2[4] = new Layer(0.8f, 20, 1);
		L2[5] = new Layer(1f,21, 1);
		
		Areas[1] = new Area(L2, -1, -1, true, 0);
		
		Layer[] L3 = new Layer[4];
		L3[0] = new Layer(0.6f, 14, 0);
		L3[1] = new Layer(1, 15, 0);
		L3[2] = new Layer(1, 16, 0);
		L3[3] = new Layer(1, 17, 0);
		
		Areas[2] = new Area(L3, -1, -1, true, 1);
		
		Layer[] L4 = new Layer[1];
		
		L4[0] = new Layer(1, 18, 0);
		
		Areas[3] = new Area(L4, 4, 5, false, 0);	//Transition: Bridge -> Waterfall
		
		Layer[] L5 = new Layer[2];
		
		L5[0] = new Layer(1, 5, 0);
		//Rapids need to be above the Waterfall, which is actually behind the MainCam's Z Axis.	
		L5[1] = new Layer(1, 6, 1);
		
		// Both transition indices are >= 0 here, so this area triggers both the retract and the
		// prime behaviour.
		Areas[4] = new Area(L5, 2, 3, false, 1);	//Transition: Waterfall -> Rapids
		
		Layer[] L6 = new Layer[3];
		
		L6[0] = new Layer(1, 7, 0);
		L6[1] = new Layer(1, 8, 0);
		L6[2] = new Layer(1, 24, 1);
		
		
		Areas[5] = new Area(L6, 0, 1, false, 1);	//Transition: Rapids -> Bridge
		
		Layer[] L7 = new Layer[1];
		
		L7[0] = new Layer(1, 19, 0);
		
		Areas[6] = new Area(L7, 1, 1, false, 0); 	//Lone Bridge
		
		Layer[] L8 = new Layer[2];
		L8[0] = new Layer(1, 25, 0);
		L8[1] = new Layer(1, 26, 0);
		
		Areas[7] = new Area(L8, 1, 1, false, 1); 	//Lone Rapids
										
		
		
		//Switch off the background layers
		for(int i =0; i < Areas.Length; i++)
		{
			
			for(int j = 0; j < Areas[i].Layers.Length; j++)
			{
				// Sprite layers are hidden through their renderers in both copies, while particle
				// layers deactivate the whole parent together with its child.
				if(Areas[i].Layers[j].type == 0)
				{
					//Turns the renderer component of the UsablePieces array element off
					UsablePieces[Areas[i].Layers[j].sprite].renderer.enabled = false;
					UsablePieces2[Areas[i].Layers[j].sprite].renderer.enabled = false;					
				}
				//If it's a particle effect, turn off the parent...
				else if(Areas[i].Layers[j].type == 1)
				{
					Pl = UsablePieces[Areas[i].Layers[j].sprite].GetComponent("ParticleLayer") as ParticleLayer;
					// Starting childInFront as false makes the first wrap move the parent to
					// spawnPos2 and bring the child in front.
					Pl.childInFront = false;
					UsablePieces[Areas[i].Layers[j].sprite].gameObject.SetActive(false);					
				}
			}
		}
				
		// The foreground uses sprite 0 and never belongs to an area, so the per-area switch-off
		// never hides it.
		Foreground = new Layer(C.Foreground, 0, 0);
		UsablePieces[Foreground.sprite].transform.position = spawnPos1;
		UsablePieces[Foreground.sprite].renderer.enabled = true;
		UsablePieces2[Foreground.sprite].renderer.enabled = true;
		
		// Re-rolls until the area's Region differs from currRegion; i-- cancels the increment so
		// the loop runs again.
		for(int i = 0; i < 1; i++)
		{
			currArea = Random.Range(0, Areas.Length);
			isStatic = !Areas[currArea].Parallax;
			
			if(Areas[currArea].Region == currRegion)
			{
				i--;
			}
		}				
		// The debug override skips the region rule and makes currRegion follow the chosen area.
		if(debug)
		{
			currArea = debugBGOverwrite;
			isStatic = !Areas[currArea].Parallax;
			currRegion = Areas[currArea].Region;
		}			
	}//END Start
	
	/// <summary>
	/// AreaSel and i must be valid indices into Areas and that area's Layers. The call also records
	/// the state, so Update will not switch the layer again.
	/// </summary>
	public void powerSwitch(bool _onOff, int AreaSel, int i)
	{
		//Turn on/off the Visibility of the layer
		if(Areas[AreaSel].Layers[i].type == 0)
		{
			UsablePieces[Areas[AreaSel].Layers[i].sprite].renderer.enabled = _onOff;
			UsablePieces2[Areas[AreaSel].Layers[i].sprite].renderer.enabled = _onOff;			
		}
		if(Areas[AreaSel].Layers[i].type == 1)
		{
			// Particle layers are toggled with SetActive rather than through a renderer, because
			// the parent has children to take along.
			UsablePieces[Areas[AreaSel].Layers[i].sprite].gameObject.SetActive(_onOff);			
		}		
		//Tell the script that it's on or off
		Areas[AreaSel].Layers[i].amIOn = _onOff;
	}//END powerSwitch		
		
	/// <summary>
	/// Only the UsablePieces parents are moved; UsablePieces2 children keep their local offset
	/// relative to their parent.
	/// </summary>
	public void reset()
	{
		for(int SP = 0; SP < SetPieces.Length; SP++)
		{
			UsablePieces[SP].transform.position = spawnPos1;
		}
		
		//Switch off the background layers
		for(int i =0; i < Areas.Length; i++)
		{
			
			for(int j = 0; j < Areas[i].Layers.Length; j++)
			{
				// Every layer is switched off, but Update turns the current area's layers back on
				// next frame because amIOn is false.
				powerSwitch(false, i, j);								
			}
		}
		
		UsablePieces[Foreground.sprite].transform.position = spawnPos1;
		
	}//END reset
	
	// Update is called once per frame
	void Update () 
	{
		//Switch music on play
		if(GameState.gameState == C.state_playing)
		{
			//Forest
			if(Areas[newArea].Region == 0)
			{
				// This uses newArea, not currArea, so the music switches to the incoming region as
				// soon as a new area is chosen.
				DJ.currTrack = 1;
			}
			//River
			else if(Areas[newArea].Region == 1)
			{
				DJ.currTrack = 2;
			}
		}
		
		//If the reset is triggered, put the background back into its original position
		if(resetBool)
		{
			resetBool = false;
			reset();
		}
		
		// The current area's layers are switched on and scrolled every frame, even when not
		// playing; only the movement waits for the playing state.
		for(int i = 0; i < Areas[currArea].Layers.Length; i++)
		{					
			//If the layer is off, switch it on					
			if(!Areas[currArea].Layers[i].amIOn)
			{
				powerSwitch(true, currArea, i);				
			}
			
			if(Areas[currArea].Layers[i].type == 0)
			{				
				//If the GO is going offscreen, puts it back at the spawn point to infinitely loop				
				if(UsablePieces[Areas[currArea].Layers[i].sprite].transform.position.x <= finishPos.x)	
				{		
					//If there's no background transition...
					if(!transitioning)
					{																								
						// Parallax sprite layers loop endlessly only while no transition is
						// running, so the outgoing area can slide fully off screen.
						UsablePieces[Areas[currArea].Layers[i].sprite].transform.position = spawnPos1;
					}					
					else if(transitioning && isStatic)
					{
						//Need this here, as otherwise there will still be a position update on the color
						UsablePieces[Areas[currArea].Layers[i].sprite].transform.position = spawnPos1;
					}
				}
			}			
			else if(Areas[currArea].Layers[i].type == 1)
			{
				//Create a delay between the switching of the GO and the swapped children, to prevent the first child going over the second
				Pl = UsablePieces[Areas[currArea].Layers[i].sprite].GetComponent("ParticleLayer") as ParticleLayer;
				
				//Don't need to worry about the transition case, the Second children will only switch on their own, so this void is fixed.
				if(!transitioning)
				{
					//Check case - After a new one is moved offscreen and onscreen. This is in its own if, as there was a lag related bug.
					if(!Pl.childInFront)
					{
						// Leap-frog for particle layers: once the parent passes finishPos it jumps
						// to spawnPos2, and the child is put at world 0 to cover the screen.
						if(UsablePieces[Areas[currArea].Layers[i].sprite].transform.position.x <= finishPos.x)	
						{												
							UsablePieces[Areas[currArea].Layers[i].sprite].transform.position = spawnPos2;
							
							//Bring child background child 2 into focus here, as the DELAY needs to be in place first before switching between 
							UsablePieces2[Areas[currArea].Layers[i].sprite].transform.position = new Vector3(0,0,0);					
							Pl.childInFront = true;
						}
					}
					else if(Pl.childInFront)
					{					
						//After the layer has been brought back to the front
						if(UsablePieces[Areas[currArea].Layers[i].sprite].transform.position.x <= spawnPos1.x)
						{
							//Move the child background off to the right so when the current layer leaves the screen, it doesn't effect the view. Now on standby.
							UsablePieces2[Areas[currArea].Layers[i].sprite].transform.position = new Vector3(screenOffset, 0,0);					
							Pl.childInFront = false;
						}																	
					}//ENDIF !transitioning					
				}				
			}
			
			//Move the background layer offscreen for the parallax effect, at the prescribed sprite speed
			if(GameState.gameState == C.state_playing)
			{
				// Speed is GameSpeed times the layer multiplier, e.g. 0.04 * 0.2 = 0.008 units per
				// frame for a 0.2 layer.
				UsablePieces[Areas[currArea].Layers[i].sprite].transform.position -= new Vector3(GameManager.GameSpeed * Areas[currArea].Layers[i].speedMulti, 0, 0);
			}			
		}
		
		//So long as a new background is being outside of the current, do this code
		if(transitioning)
		{
			//Update the transitioning background
			for(int i = 0; i < Areas[newArea].Layers.Length; i++)
			{					
				//If the layer is off, switch it on					
				if(!Areas[newArea].Layers[i].amIOn)
				{
					powerSwitch(true, newArea, i);				
				}
				
				if(Areas[newArea].Layers[i].type == 0)
				{				
					//If the GO is going offscreen, puts it back at the spawn point to infinitely loop				
					if(UsablePieces[Areas[newArea].Layers[i].sprite].transform.position.x <= finishPos.x)	
					{					
						UsablePieces[Areas[newArea].Layers[i].sprite].transform.position = spawnPos1;						
					}
				}			
				else if(Areas[newArea].Layers[i].type == 1)
				{
					//Create a delay between the switching of the GO and the swapped children, to prevent the first child going over the second
					Pl = UsablePieces[Areas[newArea].Layers[i].sprite].GetComponent("ParticleLayer") as ParticleLayer;
					
					//Check case - After a new one is moved offscreen and onscreen. This is in its own if, as there was a lag related bug.
					if(!Pl.childInFront)
					{
						if(UsablePieces[Areas[newArea].Layers[i].sprite].transform.position.x <= finishPos.x)	
						{												
							UsablePieces[Areas[newArea].Layers[i].sprite].transform.position = spawnPos2;
							
							//Bring child background child 2 into focus here, as the DELAY needs to be in place first before switching between 
							UsablePieces2[Areas[newArea].Layers[i].sprite].transform.position = new Vector3(0,0,0);	
							
							// Logs on every leap-frog of an incoming particle layer.
							Debug.Log("First Bump: Pos is: " + UsablePieces2[Areas[newArea].Layers[i].sprite].transform.position.x);
							Pl.childInFront = true;
						}
					}
					else if(Pl.childInFront)
					{					
						//After the layer has been brought back to the front
						if(UsablePieces[Areas[newArea].Layers[i].sprite].transform.position.x <= spawnPos1.x)
						{
							//Move the child background off to the right so when the current layer leaves the screen, it doesn't effect the view. Now on standby.
							UsablePieces2[Areas[newArea].Layers[i].sprite].transform.position = new Vector3(screenOffset, 0,0);				
							
							Debug.Log("Second Bump: Pos is: " + UsablePieces2[Areas[newArea].Layers[i].sprite].transform.position.x);
							Pl.childInFront = false;
						}																	
					}					
				}			
				
				//Move the background layer offscreen for the parallax effect, at the prescribed sprite speed
				if(GameState.gameState == C.state_playing)
				{
					UsablePieces[Areas[newArea].Layers[i].sprite].transform.position -= new Vector3(GameManager.GameSpeed * Areas[newArea].Layers[i].speedMulti, 0, 0);
				}			
			}			
		}
		
		//If finished the second background (newArea) it is now the current area, and we discontinue transitioning
		if(swapArea)
		{			
			// The outgoing area is returned to spawnPos1 and hidden before currArea is replaced,
			// so it can be reused clean later.
			for(int i = 0; i < Areas[currArea].Layers.Length; i++)
			{
				UsablePieces[Areas[currArea].Layers[i].sprite].transform.position = spawnPos1;
				powerSwitch(false, currArea, i);					
			}
			
			currArea = newArea;
			swapArea = false;
			transitioning = false;
		}
						
		// At 4 a new cycle starts and ThirdTimeTrigger is re-armed for the next time the timer
		// reaches 2.
		if(backgroundTimer >= 4)
		{
			backgroundTimer = 0;
			ThirdTimeTrigger = true;			
		}
		else if(backgroundTimer == 2 && ThirdTimeTrigger)
		{						
			/* REGION HANDLING */
			regionCounter++; //We need the region counter so that so many backgrounds spawn from the region before swapping
			//Region is incremented here to keep it in sync with the backgroundTimer
			if(regionCounter >= 5 && currRegion == 0)
			{
				currRegion = 1;
				regionCounter = 0;			
			}
			else if(regionCounter >= 3 && currRegion == 1)
			{
				currRegion = 0;
				regionCounter = 0;
			}
				
			ThirdTimeTrigger = false;
			/* END REGION HANDLING */
						
			//Get the next background
			if(isStatic)
			{
				for(int i = 0; i < 1; i++)
				{
					//Get a parallax background instead!
					newArea = Random.Range(0, Areas.Length);
					
					if(!Areas[newArea].Parallax)
					{
						i--;
					}
				}
				//Turn off the boolean so we don't continue to roll distant backgrounds in the future
				isStatic = false;
				
				//If the Area has transitions on the layers.. - transitions are set at the end of the Areas array
				if(Areas[currArea].Transitions[1] >= 0)
				{
					//Prime the current layer's background for the transition
					transSwitcher = UsablePieces2[Areas[currArea].Layers[0].sprite].gameObject.GetComponent<TransSwitch>();				
						if(transSwitcher != null)
						{	
							transSwitcher.transSwitch(false, true);
						}
						else
						{
							Debug.Log("FUCKITALLL");
						}
				}				
				//END TRANSITION DEACTIVE
			}
			else
			{
				// Re-rolls until it gets a static area in currRegion; this never ends if the
				// region has no static area.
				for(int i = 0; i < 1; i++)
				{
					//Get a static background from the current region instead!
					newArea = Random.Range(0, Areas.Length);
					
					if(Areas[newArea].Parallax)
					{
						i--;
					}
					else if(Areas[newArea].Region != currRegion)
					{
						i--;
					}
				}
				//Turn on the boolean so we we don't continue to roll non-static backgrounds in the future
				isStatic = true;
				
				//If the background has mountains/canyon wall for flavor, retract it
				if(Areas[newArea].Transitions[0] >= 0)
				{
					//Retract a mountain/wall
					transSwitcher = UsablePieces[Areas[newArea].Layers[0].sprite].gameObject.GetComponent<TransSwitch>();
					
						if(transSwitcher != null)
						{
							//Reset the background if the outgoing needs to get reset
							transSwitcher.transSwitch(true, false);						
						}
				}					
			}				
		    // Runs only on the frame ThirdTimeTrigger is true, so the area is chosen and placed
		    // once per cycle.
		    NewBackground();
		}
		//Reset the BG layers for repeat usage.
		else if(backgroundTimer == 1)
		{
			//Make sure BG layer has been retracted - incoming background
			transSwitcher = UsablePieces[Areas[newArea].Layers[0].sprite].gameObject.GetComponent<TransSwitch>();
			if(transSwitcher != null)
			{
				transSwitcher.transSwitch(false, false);						
			}
			
			//Outgoing background
			transSwitcher = UsablePieces[Areas[currArea].Layers[0].sprite].gameObject.GetComponent<TransSwitch>();
			if(transSwitcher != null)
			{
				transSwitcher.transSwitch(false, false);						
			}			
		}
		
		
		
		//Once the foreground has left its allowed region...
		if(UsablePieces[Foreground.sprite].transform.position.x <= (finishPos.x*3))
		{				
			//Put it back at the spawn point to infinitely loop				
			UsablePieces[Foreground.sprite].transform.position = spawnPos1;	
			backgroundTimer++;
			
			//Once the swap place marker is reached..
			if(transitioning)
			{
				// The swap happens on the next frame's swapArea branch, after the incoming layers
				// have been updated once more.
				swapArea = true;
			}
		}
		
		//Move the foreground offscreen for the parallax effect
		if(GameState.gameState == C.state_playing)
		{
			UsablePieces[Foreground.sprite].transform.position -= new Vector3(GameManager.GameSpeed * Foreground.speedMulti, 0, 0);
		}		
	}//END Update
	
	//Sets a flag, to besent to the Update method, to delay the spawning of the background till the previous one is fully moved off into view
	private void NewBackground()
	{
		// Static incoming areas are placed at spawnPos3, so they scroll in from two screens away;
		// parallax ones start at spawnPos1.
		transitioning = true;		
		
		for(int i = 0; i < Areas[newArea].Layers.Length; i++)
		{		
			//If the background is static, push it BACK IN THE DISTANCE
			if(isStatic)
			{
				UsablePieces[Areas[newArea].Layers[i].sprite].transform.position = spawnPos3;
			}
			//or bring it into play like normal
			else
			{
				UsablePieces[Areas[newArea].Layers[i].sprite].transform.position = spawnPos1;
			}
		}
	}
}
