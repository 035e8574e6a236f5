using UnityEngine;

public class BackButton : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Escape quits from the main menu and returns to it from the game; other scenes ignore it.
		if (Input.GetKeyDown(KeyCode.Escape)){

			if (Application.loadedLevelName == "MainMenu"){
				Application.Quit();
			}else if (Application.loadedLevelName == "LudoGame"){
				if (GameObject.Find("setup")) Destroy(GameObject.Find("setup"));
				TransitionManager.instance.LoadScene("MainMenu", true);
			}
		}
	}
}
