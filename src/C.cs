/*
 * Shared static values: integer IDs for UI states, compared against GameState.gameState, and float
 * scroll-speed multipliers.
 */
using UnityEngine;

public class C
{
	//UI State Variables
	public static int state_playing = 0;
	public static int state_paused = 1;
	public static int state_mainMenu = 2;
	public static int state_lose = 3;
	public static int state_localHigh = 4;
	public static int state_onlineHigh = 5;
	public static int state_helpScreen = 6;
	public static int state_creditScreen = 7;
	public static int state_areYouSure = 8;
	
	//Speed Constants for the seemingly-endless levels
	public static float speed_Sky = 0.02f;
	public static float speed_Clouds = 0.05f;
	
	public static float speed_Trees = 0.6f;
	public static float speed_Mountain = 0.6f;
	
	public static float speed_Ocean = 0.6f;
	public static float speed_Waves = 0.6f;
	
	/// <summary>
	/// BackgroundManager moves the foreground by GameManager.GameSpeed times this each frame, so at
	/// 1 it keeps pace with enemies.
	/// </summary>
	public static float Foreground = 1f;
}
