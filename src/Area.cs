using UnityEngine;

public class Area
{	
	
	//For each Area, one or more Layers of background type with a certain scroll speed multiplier linked to their respective Sprite in GameManager.cs
	public Layer[] 	Layers;
	/// <summary>
	/// Two transition indices; BackgroundManager only tests whether each is &gt;= 0, so -1 means no
	/// transition piece on that side.
	/// </summary>
	public int[]	Transitions;
	public bool		Parallax;
	public int		Region;
	
	/// <summary>
	/// _trans1 becomes Transitions[0], which is checked on the incoming area; _trans2 becomes
	/// Transitions[1], checked on the outgoing area.
	/// </summary>
	public Area(Layer[] _layers, int _trans1, int _trans2, bool _parallax, int _region)
	{	
		Layers = _layers;		
	
		Transitions = new int[2];
		Transitions[0] = _trans1;
		Transitions[1] = _trans2;		
		
		Parallax = _parallax;
		
		//Region to spawn scenery for
		Region = _region;
	}	
}
