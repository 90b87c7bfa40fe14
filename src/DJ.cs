using UnityEngine;
using System.Collections;

[ RequireComponent ( typeof ( AudioSource ) ) ]

public class DJ : MonoBehaviour 
{
	public AudioSource sourceHades;
	public AudioSource sourceGrass;
	public AudioSource sourceMenu;
	public AudioSource sourceTrans;
	//This stays on, so by default it's set to parent tier 0
	public AudioSource sourceFX;
	//Silent "Playing" of FX source. Can't use static due to Unity defaults
	public static AudioSource staticSourceFX;	
	public AudioClip[] FX;
	public static AudioClip[] staticFX;
	
	private bool	isPlaying;
	
	public static float	musicSlider = 1;
	public static float soundSlider = 1;
	
	private float hadesModifier = 0.5f;
	private float grassModifier = 1;
	/// <summary>
	/// This is an int used as 0 or 1 to mute or unmute the menu track.
	/// </summary>
	private int	 menuOnOff = 1;
	
	private bool starting = true;
	
	private float volumeCurve = 0.002f;
	
	/// <summary>
	/// Set to 63 or -1 but never read.
	/// </summary>
	private int clipLength = 63;
	
	
	//1 = Play Grass, 2 = Play Hades, 3 = End Tracks
	public static int currTrack = 3; //On spawn, configured to be 3 for menu
	private int prevTrack = 3;//On spawn, configured to be 3 for menu
		
	// Use this for initialization
	void Start () 
	{
		sourceHades.loop = true;
		sourceGrass.loop = true;
		
		// A stored 0, including a key that was never set, is read as unset and replaced with full
		// volume, so a player can't save a volume of exactly 0.
		if(PlayerPrefs.GetFloat("MusicSlider") == 0)
		{
			PlayerPrefs.SetFloat("MusicSlider", 1);
		}
		if(PlayerPrefs.GetFloat("SoundSlider") == 0)
		{
			PlayerPrefs.SetFloat("SoundSlider", 1);			
		}
		
		musicSlider = PlayerPrefs.GetFloat("MusicSlider");
		soundSlider = PlayerPrefs.GetFloat("SoundSlider");
		
		staticSourceFX = sourceFX;
		staticFX = FX;
	}//END Start
	
	public void enemyDest(int _type, bool _hit)
	{
		if(_hit == false)
		{
			// Miss sounds sit 4 slots after the hit sounds, so FX needs 8 clips: hits at 0 to 3
			// and misses at 4 to 7.
			_type += 4;
		}
		
		 sourceFX.PlayOneShot(FX[_type], (soundSlider));
	}
		
	// Update is called once per frame
	void Update () 
	{
		sourceGrass.ignoreListenerVolume = true;
		sourceHades.ignoreListenerVolume = true;
		sourceMenu.ignoreListenerVolume = true;
		
		// The sliders are written to PlayerPrefs every frame, so changes persist without an
		// explicit save.
		PlayerPrefs.SetFloat("MusicSlider", musicSlider);
		PlayerPrefs.SetFloat("SoundSlider", soundSlider);
		
		//For any track switching - if the track has changed, stop the preivous music
		if(prevTrack != currTrack)
		{
			//Any playable track
			if(currTrack != 0)
			{
				if(currTrack == 1 || currTrack == 2)
				{								
					if(prevTrack == 3)
					{
						// Only the menu-to-gameplay change stops this object's own AudioSource;
						// the menu source is silenced through menuOnOff instead.
						audio.Stop();
					}										
				}
				prevTrack = currTrack;				
			}
		}//END For tracks
				
		#region Player-set controls		
		sourceGrass.volume = 	(musicSlider * grassModifier);
		sourceHades.volume = 	(musicSlider * hadesModifier);
		sourceMenu.volume = 	(musicSlider * menuOnOff);
		audio.volume = 	(soundSlider);
		#endregion
		#region Track Switching
		switch(currTrack)
		{
		case 0: //Do nothing!			
				break;
		
		case 1: //Grass
				// A new coroutine starts on every frame a track is requested, so crossfade steps
				// from several coroutines add up.
				StartCoroutine(Delay(true));
				isPlaying = true;
				menuOnOff = 0;
				currTrack = 0;
				clipLength = -1;
			break;
			
		case 2: //Hades
				StartCoroutine(Delay(false));				
				menuOnOff = 0;
				isPlaying = true;
				currTrack = 0;
				clipLength = -1;										
			break;			
			
		case 3: //Stop and return to menu
				audio.Stop();
				sourceGrass.Stop();
				sourceHades.Stop();
				menuOnOff = 1;
				// Both gameplay modifiers drop to 0, so the next game's first Delay sets the
				// starting levels without a fade.
				grassModifier = 0;
				hadesModifier = 0;
				sourceMenu.Play();
				isPlaying = false;
				//reset the music on awake for next time
				starting = true;
				//For end game trigger
				currTrack = 0;
				clipLength = 63;
			break;
			
		default:
			break;
		}//END Switch
		#endregion //END Track Switching
	}//END Update
	
	IEnumerator Delay(bool grass)  
	{  
		#region Flip Starting
		//Run this as a Coroutine - runs the music
		//Need to check if the audio source is playing in the logic if its in a region change, so Coroutine doesn't re-play it 
		
		if(!isPlaying)
		{
			// isPlaying is set only after the coroutine's first step, so on the first request both
			// loops start together and are then balanced by volume.
			sourceGrass.Play();
			sourceHades.Play();
		}
		
		//For starting the music off.
		if(starting)
		{
			//Set the starting volumes, as we don't want a fade in!
			hadesModifier = (musicSlider * hadesModifier);
			grassModifier = musicSlider;
			starting = false;
		}	
		else
		{
		#endregion //END Flip Starting	
			//Windup - delay beginning of crossfade
			yield return new WaitForSeconds(GameManager.GameSpeed*10);
			
			//Crossfading
			if(grass)
			{
				sourceTrans.Play();
				if(hadesModifier > 0)
					{
						// Each coroutine moves a modifier by only 0.002, so a full fade needs
						// about 500 steps and relies on repeated requests.
						hadesModifier -= volumeCurve;
					}
					if(grassModifier < 1)
					{
						grassModifier += volumeCurve;
					}			
			}
			else if(!grass)
			{
				sourceTrans.Play();
				if(hadesModifier < 1)
					{
						hadesModifier += volumeCurve;
					}
					if(grassModifier > 0)
					{
						grassModifier -= volumeCurve;
					}			
			}			
		}
	}
}//END DJ Class
