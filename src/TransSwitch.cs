using UnityEngine;

/// <summary>
/// Toggles the incoming and outgoing transition objects. Both start hidden.
/// </summary>
public class TransSwitch : MonoBehaviour
{
	public GameObject incoming, outgoing;

	// Use this for initialization
	void Start () 
	{
		incoming.SetActive(false);
		outgoing.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {}

	/// <summary>
	/// Each flag sets its object's active state directly. True shows it and false hides it.
	/// </summary>
	public void transSwitch(bool _incomingSwitch, bool _outgoingSwitch)
	{

		incoming.SetActive(_incomingSwitch);
		outgoing.SetActive(_outgoingSwitch);
		Debug.Log("Incoming trans is " + _incomingSwitch + "Outgoing Trans is " + _outgoingSwitch);
	}
}
