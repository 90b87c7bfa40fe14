using UnityEngine;

/// <summary>
/// Hides its object after it has been asked to for longer than a given number of seconds.
/// </summary>
public class Remove : MonoBehaviour 
{
	private float t = 0;


	bool tick = false;
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	// Pass seconds as a argument to have object removed from GUI
	public void me(int Sec)
	{
		// t only grows while me is called. When t passes Sec, the object is hidden and t restarts.
		// For example, me(4) at 60 fps hides the object after about 241 calls.
		if(t <= Sec)
		{
			t += Time.deltaTime;
		}
		else if(t > Sec)
		{
			t = 0;
			// Deactivate object onscreen
			NGUITools.SetActive(gameObject, false);
		}
	}
}
