using UnityEngine;

/// <summary>
/// Logs every joystick button from 0 to 9 held this frame, to find which buttons a pad sends.
/// </summary>
public class drumTester : MonoBehaviour 
{

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		for (int i = 0; i < 10; i++)
		{
			if (Input.GetKey("joystick button " + i))
			{
				Debug.Log ("joystick button " + i);
			}
		}
	}
}
