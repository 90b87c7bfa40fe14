// Stand-ins for the engine's built-in components (the engine can't be had here). They keep what
// the scripts set, so that the player's screen and the tests can read it; nothing is drawn or heard.
using System.Collections.Generic;

namespace UnityEngine
{
	public class AudioSource : Component
	{
		public bool loop;
		public float volume = 1;
		public bool ignoreListenerVolume;
		public bool isPlaying;

		/// <summary>
		/// Every one-shot played, with its volume.
		/// </summary>
		public List<KeyValuePair<AudioClip, float>> played = new List<KeyValuePair<AudioClip, float>>();

		public void Play()
		{
			isPlaying = true;
		}

		public void Stop()
		{
			isPlaying = false;
		}

		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
			played.Add(new KeyValuePair<AudioClip, float>(clip, volumeScale));
		}
	}

	public class Animator : Component
	{
		Dictionary<string, int> ints = new Dictionary<string, int>();

		public void SetInteger(string name, int value)
		{
			ints[name] = value;
		}

		public int GetInteger(string name)
		{
			return ints.TryGetValue(name, out int value) ? value : 0;
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public string sortingLayerName = "Default";
		public int sortingOrder;
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	public class ParticleSystem : Component
	{
		public bool enableEmission = true;
	}

	/// <summary>
	/// A screen rect in pixels, origin bottom left.
	/// </summary>
	public class GUITexture : Component
	{
		public float x, y, width, height;

		public bool HitTest(Vector2 point)
		{
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}
	}
}
