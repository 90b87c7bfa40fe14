#pragma warning disable 0219
#if UNITY_EDITOR
using UnityEditor;
#endif
using UnityEngine;

namespace UnityToolbag
{
	public class SortingLayerAttribute : PropertyAttribute { }
	
	[AddComponentMenu("UnityToolbag/SortingLayerExposed")]
	public class SortingLayerExposed : MonoBehaviour
	{

	}
}
