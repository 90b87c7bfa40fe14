using UnityEngine;

public class Layer
{
	//Int which references the sprite on the GameObject array in GameManager
	public int		sprite;
	
	//Speed of the layer for parallax effect
	public float 		speedMulti;
	
	//Type of Background asset - 0 is standard, 1 is for Particle System
	public int			type;
	
	//Is this on? Only used during transitions
	public bool			amIOn;
	
	/// <summary>
	/// amIOn starts false so BackgroundManager switches the layer on the first frame its area is
	/// active.
	/// </summary>
	public Layer(float _speedMulti, int _sprite, int _type)
	{
		speedMulti 				= 		_speedMulti;
		sprite					=		_sprite;
		type					=		_type;
		amIOn					= 		false;
	}
	
} //END Layer class
