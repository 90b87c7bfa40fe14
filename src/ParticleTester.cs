using UnityEngine;

/// <summary>
/// Once a second, spawns the first four assigned prefabs at the four corners around the origin.
/// </summary>
public class ParticleTester : MonoBehaviour 
{
	public GameObject[] pSys;

	float delay = 0;

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		delay += Time.deltaTime;
		Debug.Log (delay);

		if(delay >= 1)
		{
			delay = 0;
			for(int i = 0; i < pSys.Length; i++)
			{
				// Entries beyond index 3 are never spawned.
				if(i == 0)
				{	
					// Create a Object (X, Y, 0)
					Instantiate(pSys[i],new Vector3(-2, -1, 0), Quaternion.identity);
				}
				else if(i == 1)
				{
					Instantiate(pSys[i],new Vector3(2, -1, 0), Quaternion.identity);
				}
				else if(i == 2)
				{
					Instantiate(pSys[i],new Vector3(2, 1, 0), Quaternion.identity);
				}
				else if(i == 3)
				{
					Instantiate(pSys[i],new Vector3(-2, 1, 0), Quaternion.identity);
				}
			}
		}

	}
}
