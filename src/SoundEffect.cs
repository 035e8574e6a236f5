using UnityEngine;

/// <summary>
/// Plays the game's sound effects from any scene; clips holds one clip per Sound, in its order.
/// </summary>
public class SoundEffect : MonoBehaviour {

	public static SoundEffect instance = null;
	public AudioClip[] clips;

	void Awake()
	{
		instance = this;
		DontDestroyOnLoad(this);
	}

	public static void Play(Sound sound)
	{
		instance.audio.PlayOneShot(instance.clips[(int)sound]);
	}
}
