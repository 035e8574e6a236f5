/*
 * Shows a scrolling instruction window while the static showingHelp flag is true; GameButtons sets
 * that flag to open it. On every OnGUI call it sizes the window and text scale from the current
 * screen, and DoWindow fills in the content. Transparent buttons along the left, right, top and
 * bottom edges clear the flag, which closes the help.
 */
using UnityEngine;

public class ShowHelp : MonoBehaviour {
	
	public static bool showingHelp = false;
	
	private Rect mWindowRect  = new Rect(200, 200, 350, 566);
	
	private const int DEFAULT_SCREEN_HEIGHT = 800;
	private const int DEFAULT_SCREEN_HEIGHT_IPAD3 = 1536;
	
	public GUISkin oGUI;
	
	public GUIContent mWindowContent;
	private Vector2   mScrollPosition;
	
	private float scaleWidth = 60f;
	
	private float heightRatio;
	
    void OnGUI() {
		if (showingHelp){
			GUI.skin = oGUI; 
			
			SetHeightRatioNormal();
			
			// Integer division places the window. On a 1280x720 screen it gets x=128 and width
			// 1024, so it covers the middle 80%, and y=36 and height 648.
			mWindowRect  = new Rect(Screen.width / 2 - Screen.width / 10 * 4, Screen.height / 20, Screen.width / 10 * 8, Screen.height / 20 * 18);
			
			scaleWidth = Screen.height / 10f;
			
			// Any drag the returned rect carries is lost, because the rect is rebuilt on the next
			// call.
			mWindowRect = GUI.Window(0, mWindowRect, DoWindow, mWindowContent);
			
			
			if (GUI.Button(new Rect(0, 0, Screen.width / 10 * 1, Screen.height), string.Empty, "trans_button"))
			{
				SoundEffect.Play(Sound.fxClick);
				showingHelp = false;
				GUI.changed = true;
				// Returning skips the remaining close buttons for this event once one has fired.
				return;
			}
			
			// The width works out to two tenths of the screen, so on a 1280 screen x=1152 and
			// w=256, and the button runs off the right edge.
			if (GUI.Button(new Rect(Screen.width - Screen.width / 10 * 1, 0, Screen.width / 2 - Screen.width / 10 * 3, Screen.height), string.Empty, "trans_button"))
			{
				SoundEffect.Play(Sound.fxClick);
				showingHelp = false;
				GUI.changed = true;
				return;
			}
			
			// This strip is 2/20 of the height while the window starts at 1/20, so the two overlap
			// by 1/20.
			if (GUI.Button(new Rect(0, 0, Screen.width, Screen.height / 20 * 2), string.Empty, "trans_button"))
			{
				SoundEffect.Play(Sound.fxClick);
				showingHelp = false;
				GUI.changed = true;
				return;
			}
			
			if (GUI.Button(new Rect(0, Screen.height - Screen.height / 20 * 2, Screen.width, Screen.height / 20 * 2), string.Empty, "trans_button"))
			{
				SoundEffect.Play(Sound.fxClick);
				showingHelp = false;
				GUI.changed = true;
				return;
			}
		}
	}
	
	private void DoWindow(int windowID)
	{	
		// GetStyle hands back the skin's own Label style, so both locals point to the same object.
		// Each font size is therefore set just before the call that uses it.
		GUIStyle scaledStyle = GUI.skin.GetStyle("Label");
        // With scaleWidth = height/10, a 720 px screen gives a title font of 28 and body text of
        // 18.
        scaledStyle.fontSize = (int) (scaleWidth / 2.5f);
		scaledStyle.alignment = TextAnchor.MiddleCenter;
		GUILayout.Label ("LUDO  SUPREMO  INSTRUCTIONS", scaledStyle);
		
		
		GUIStyle scaledStyle2 = GUI.skin.GetStyle("Label");
        scaledStyle2.fontSize = (int) (scaleWidth / 4f);
		scaledStyle2.alignment = TextAnchor.MiddleLeft;
		mScrollPosition = GUILayout.BeginScrollView(mScrollPosition);
		
		GUILayout.Box("In Ludo Supremo you must move all of your pieces from your yard into your home area. The first player to do so wins. Two, three, or four people may play.\r\n\r\nTo enter a piece into play from its yard to its starting square, a player must roll a 6. If a player has no pieces in play they get 3 tries to get a 6.\r\n\r\nOnce a player has one or more pieces in play, he selects a piece and moves it forward along the track the number of squares indicated by the die roll. Players must always move a piece according to the die value rolled, and if no move is possible, pass their turn to the next player. Any roll of a 6 allows you to roll again whether you can use the 6 or not.\r\n\r\nIf the advance of a piece ends on a square occupied by an opponent's piece, the opponent's piece is returned to its owner's yard.\r\n\r\nA player can only move pieces in its home area with moves equal to the dice roll. Once all 4 pieces are in the home area the player wins. This may be different than some other Ludo games where the home is at end of the home area.");
		GUILayout.EndScrollView();
	}
	
	void SetHeightRatioNormal()
	{
		// For example, a height of 1200 gives 1200/800 = 1.5.
		heightRatio = (float)Screen.height / DEFAULT_SCREEN_HEIGHT;
	}
	
	void SetHeightRatioIpad3()
	{
		heightRatio = (float)Screen.height / DEFAULT_SCREEN_HEIGHT_IPAD3;
	}
}
