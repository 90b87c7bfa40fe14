using UnityEngine;

/// <summary>
/// Caches the label on this object, which is the same pattern the other score displays use.
/// </summary>
public class GameOverGUIcontrols : MonoBehaviour 
{
	UILabel finalScoreText;

	// Use this for initialization
	void Start () 
	{
		finalScoreText = GetComponent("UILabel") as UILabel;
	}
	
	// Update is called once per frame
	void Update () {

	}
}
