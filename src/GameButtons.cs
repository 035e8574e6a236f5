/*
 * Draws the IMGUI buttons shown in the game scene, sized from the screen height, and hides them
 * while help is open. During play it draws a menu button at the top left and a help button at the
 * top right. After a win it draws menu and restart buttons side by side at the bottom centre. Menu
 * destroys the "setup" object and returns to MainMenu, and restart reloads LudoGame.
 */
using UnityEngine;

public class GameButtons : MonoBehaviour {
	public GUISkin guiskin;
	public GUISkin guiskinIpad3;
	public Texture menuButton;
	public Texture helpButton;
	public Texture restartButton;
	private float scaleWidth = 60f;
	
	void OnGUI(){
		// A lower depth draws on top, so these buttons stay above GUI scripts that use a higher
		// depth.
		GUI.depth = -3;
		GUI.skin = guiskin;
		// This is recomputed every frame to follow resolution. For example, a height of 720 gives
		// 120, so each button is 120*5/7, about 85.7 px square.
		scaleWidth = Screen.height / 6f;
		if (!ShowHelp.showingHelp){
			if (!GameGUI.showWin){
				//back
				if (GUI.Button(new Rect(5, 5, scaleWidth*5/7, scaleWidth*5/7), menuButton, "trans_button")){
					GameGUI.gamePlaying = false;
					if (GameObject.Find("setup")) Destroy(GameObject.Find("setup"));
					SoundEffect.Play(Sound.fxClick);
					TransitionManager.Instance.LoadScene("MainMenu", true);
				}
				//help
				if (GUI.Button(new Rect(Screen.width - 5 - scaleWidth*5/7, 5, scaleWidth*5/7, scaleWidth*5/7), helpButton, "trans_button")){
					SoundEffect.Play(Sound.fxClick);
					ShowHelp.showingHelp = true;
				}

			}else{
				//back
				if (GUI.Button(new Rect(Screen.width / 2 - 5 - scaleWidth * 5 / 7, Screen.height - scaleWidth * 5 / 7 , scaleWidth*5/7, scaleWidth*5/7), menuButton, "trans_button")){
					if (GameObject.Find("setup")) Destroy(GameObject.Find("setup"));
					GameGUI.gamePlaying = false;
					SoundEffect.Play(Sound.fxClick);
					TransitionManager.Instance.LoadScene("MainMenu", true);
				}
				//restart
				if (GUI.Button(new Rect(Screen.width / 2 + 5 , Screen.height - scaleWidth * 5 / 7 , scaleWidth*5/7, scaleWidth*5/7), restartButton, "trans_button")){
					SoundEffect.Play(Sound.fxClick);
					TransitionManager.Instance.LoadScene("LudoGame", true);
				}
			}
		}
	}
}
