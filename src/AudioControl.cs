using UnityEngine;

/// <summary>
/// Plays the game's sounds by clip name. One instance is kept across scenes.
/// </summary>
public class AudioControl : MonoBehaviour
{
	public static AudioControl Instance;
	public AudioSource source;
	public AudioClip[] clips;

	void Awake ()
	{
		if (Instance != null) {
			Destroy (gameObject);
			return;
		}
		Instance = this;
		DontDestroyOnLoad (gameObject);
	}

	public void OpenSound (string name)
	{
		foreach (AudioClip clip in clips) {
			if (clip.name == name) {
				source.PlayOneShot (clip);
			}
		}
	}
}
