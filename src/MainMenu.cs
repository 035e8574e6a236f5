using UnityEngine;

public class MainMenu : MonoBehaviour {
	
	// Use this for initialization
	public void Awake(){
		// Until StartGame has set GameGUI.started, the menu sends the player there first.
		if (!GameGUI.started){
			if (GameObject.Find("setup")) Destroy(GameObject.Find("setup"));
			Application.LoadLevel("startGame");
		}
	}
	
	public void Start () {
	
	}
	
	// Update is called once per frame
	public void Update () {
	}
}
