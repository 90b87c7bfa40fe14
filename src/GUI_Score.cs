using UnityEngine;

/// <summary>
/// Writes the live score and multiplier to the labels every frame.
/// </summary>
public class GUI_Score : MonoBehaviour {

	UILabel scoreText;
	public UILabel multText;

	// Use this for initialization
	void Start () 
	{
		scoreText = GetComponent("UILabel") as UILabel;
	}
	
	// Update is called once per frame
	void Update () 
	{
		scoreText.text = "Score: " + GameManager.score;
		multText.text = "Mult: x" + GameManager.scoreMult;
	}

	public void mySubmitFunction ()
	{
		Debug.Log ("I Typed: " + UIInput.current.value);
		// Clears the input box after its text is logged.
		UIInput.current.value = null;

	}
}
