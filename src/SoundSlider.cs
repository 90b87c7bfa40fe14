/*
 * Restores this slider from the saved SoundSlider preference and copies each change into
 * DJ.soundSlider.
 */
using UnityEngine;

public class SoundSlider : MonoBehaviour 
{
	UISlider slider;
	
	// Use this for initialization
	void Start () 
	{
		slider = GetComponent<UISlider>();
		slider.value = PlayerPrefs.GetFloat("SoundSlider");
		
		EventDelegate.Add(slider.onChange, onSliderChange);
	}
	
	void onSliderChange()
	{
		
		DJ.soundSlider = UIProgressBar.current.value;
	}
}
