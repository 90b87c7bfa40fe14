/*
 * Restores this slider from the saved MusicSlider preference and copies each change into
 * DJ.musicSlider.
 */
using UnityEngine;

public class MusicSlider : MonoBehaviour 
{
	UISlider slider;

	// Use this for initialization
	void Start () 
	{
		slider = GetComponent<UISlider>();
		slider.value = PlayerPrefs.GetFloat("MusicSlider");
		
		EventDelegate.Add(slider.onChange, onSliderChange);
	}
	
	void onSliderChange()
	{

		DJ.musicSlider = UIProgressBar.current.value;
	}
}
