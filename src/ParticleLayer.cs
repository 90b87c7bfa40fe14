using UnityEngine;

[ExecuteInEditMode]

public class ParticleLayer : MonoBehaviour 
{
	
	public string layerName;
	public int orderInLayer;
	public bool childInFront;
	
	//Turning off/on particle emitters at once
	private ParticleSystem[] 	AllEmitters;

	// Use this for initialization
	void Start ()
	{
		// Applies the inspector's sorting layer and order, so particles draw in the intended place
		// among the sprite layers.
		particleSystem.renderer.sortingLayerName = layerName;		
		particleSystem.renderer.sortingOrder = orderInLayer; 		
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
	
	/// <summary>
	/// Has an effect only while playing and only on an object tagged "TopParticle"; otherwise the
	/// call is ignored.
	/// </summary>
	public void isEmitting(bool _enabled)
	{
		//If State is playing and the Prefab is parented, then get the child emitters and turn them on / off		
		if(GameState.gameState == C.state_playing && tag == "TopParticle")
		{
			// Children are fetched again on every call, so emitters added or removed at runtime
			// are picked up.
			AllEmitters = GetComponentsInChildren<ParticleSystem>();
			foreach(ParticleSystem particEmission in AllEmitters)
			{
				particEmission.enableEmission = _enabled;
			}						
		}		
	}
	
	public void layerPos(string _layerName, int _orderInLayer)
	{
		layerName = _layerName;
		orderInLayer = _orderInLayer;
		particleSystem.renderer.sortingLayerName = layerName;
		particleSystem.renderer.sortingOrder = orderInLayer;
	}	
}
