using UnityEngine;

/// <summary>
/// Plays the game's sound effects by name, from anywhere, through the scene's one instance.
/// </summary>
public class GlobalAudioPlayer : MonoBehaviour
{
	public AudioClip[] audioClips;

	private static GlobalAudioPlayer _instance;
	private AudioSource audioSource;

	void Awake()
	{
		_instance = this;
		audioSource = GetComponent<AudioSource>();
	}

	public static void PlaySFX(string sfxName)
	{
		foreach(AudioClip clip in _instance.audioClips)
		{
			if(clip.name == sfxName)
			{
				_instance.audioSource.PlayOneShot(clip);
				return;
			}
		}
	}
}
