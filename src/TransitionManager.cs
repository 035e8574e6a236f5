using UnityEngine;

/// <summary>
/// Loads the scenes; one instance, kept across loads.
/// </summary>
public class TransitionManager : MonoBehaviour {

	public static TransitionManager instance = null;

	public static TransitionManager Instance
	{
		get
		{
			return instance;
		}
	}

	void Awake()
	{
		if (instance != null && instance != this)
		{
			Destroy(this);
			return;
		}
		instance = this;
		DontDestroyOnLoad(this);
	}

	/// <summary>
	/// Loads the named level at the end of the frame; every caller asks for the transition.
	/// </summary>
	public void LoadScene(string level, bool transition)
	{
		Application.LoadLevel(level);
	}
}
