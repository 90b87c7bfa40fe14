using UnityEngine;

public class Enemy : MonoBehaviour 
{
	//Sprite Array
	public Sprite[]	enemyTypes;
	private Sprite 	tempSprite;	
	
	//Which Sprite
	private	int		spriteSelector;
	
	//Automated Variables
	private SpriteRenderer 	r;
	public bool 			isLastInLine;
	
	//FX
	public GameObject[] pSys;
	private ParticleSystem destFX;	
	public bool			scoreUp;
	
	//SFX
	public AudioClip[] SFX;
	
	// Use this for initialization
	void Start () 
	{
		
	}
	
	/// <summary>
	/// type must be 0 to 3; anything else keeps spriteSelector at 0 but leaves the tag unchanged,
	/// so GameManager input matching would fail.
	/// </summary>
	public void Setup(int type, bool amILast)
	{	
		//Produces the type of enemy with relevent tag name - also corelates to a sprite index inside the prefab
		if(type == 0)
		{
			tag = "Enemy1";
			spriteSelector= 0;
		}		
		else if(type == 1)
		{
			tag = "Enemy2";
			spriteSelector= 1;
		}
		else if(type == 2)
		{
			tag = "Enemy3";
			spriteSelector = 2;
		}		
		else if(type == 3)
		{
			tag = "Enemy4";
			spriteSelector = 3;
		}
		//Last in line is for the next spawn on the pattern list in game manager, true/false determined by SpawnEnemies() in GameManager
		isLastInLine = amILast;
		//Posses a property that makes the current multiplier go up by one during destruction, if isLastInLine = true
		scoreUp = amILast;
		
		//Gets the Sprite Renderer in the prefab, used with spriteSelector to find which sprite that corelates to in the enemyTypes array
		r = gameObject.GetComponent<SpriteRenderer>();
		// spriteSelector also indexes pSys in Destroy, so enemyTypes and pSys must share the same
		// order.
		r.sprite = enemyTypes[spriteSelector];		
	}
	
	// Update is called once per frame
	void Update () 
	{
		//If playing...
		if(GameState.gameState == C.state_playing)
		{
			//Move towards the player at current speed
			transform.Translate(-GameManager.GameSpeed, 0, 0);
		}
		
		//If the last in the pattern...
		if(isLastInLine)
		{
			//...flip the enemy trigger cue
			if(transform.position.x <= 6)
			{
				// Fires only once per enemy, because isLastInLine is cleared right after, so a
				// pattern requests just one follow-up spawn.
				GameManager.enemyTrigger = true;
				isLastInLine = false;
			}
		}		
	}//END Update   
	
	/// <summary>
	/// Removes the GameObject only; the caller must also dequeue it from GameManager.quEnemies, or
	/// the queue head becomes a destroyed object.
	/// </summary>
	public void Destroy()
	{
		//Create particles
		destFX = Instantiate(pSys[spriteSelector], transform.position + new Vector3(0, 0, -10), Quaternion.identity) as ParticleSystem;
		//Destroy
		Object.Destroy(gameObject);		
	}	
	
	
	public void Wrong(int ParType)
	{
		// ParType is the pressed direction, 1 to 4, so it is shifted to a 0-based pSys index; the
		// enemy itself stays alive.
		int spriteSel = ParType-1;
		
		//Create particles
		destFX = Instantiate(pSys[spriteSel], transform.position  + new Vector3(0, 0, -10), Quaternion.identity) as ParticleSystem;
		
	}
} //END Enemy Class
