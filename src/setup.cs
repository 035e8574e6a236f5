/*
 * Draws a four-seat player setup menu with immediate-mode GUI until a game starts, then hands off
 * to the LudoGame scene. Each seat holds an index into pstatus that the arrow buttons cycle
 * through SelectPlayer. The OK button picks the first non-zero seat as the starting turn, and it
 * loads the game only when at least two seats are non-zero. The object persists across scene
 * loads, and GameGUI.gamePlaying stops the menu drawing once play begins.
 */
using UnityEngine;

public class setup : MonoBehaviour
{
	public GUISkin ludoSkin;	
	public Texture2D title;		
	public int p1set = 1;
	public int p2set = 2;
	public int p3set;	
	public int p4set;
	public int gTurn;		
	public string[] pstatus;
	public AudioClip navSound;


	void Awake()
	{
		// Cleared so that OnGUI draws the menu; the OK handler sets it to true to hide the menu
		// again.
		GameGUI.gamePlaying = false;

		// Survives the scene load, so gTurn and the seat values outlive the menu scene.
		DontDestroyOnLoad(gameObject);
		gTurn = 0;
	}

	void Start()
	{		
		Resources.UnloadUnusedAssets();
	}

	void OnGUI()
	{
		if (GameGUI.gamePlaying)
			return;

		GUI.skin = ludoSkin;
				
		// Maps an 800x550 design canvas onto the screen, so every Rect below is in design units;
		// for example, a 1600x1100 screen gives a scale of 2 on each axis.
		Vector3 scale = new Vector3 ((float)Screen.width / 800, (float)Screen.height / 550 , 1f);
		GUI.matrix = Matrix4x4.Scale (scale);

		GUI.DrawTexture (new Rect (0, 0, 800, 550), title, ScaleMode.ScaleToFit,true,0);		
		
		// Each seat value indexes pstatus, so the array needs at least three entries to cover the
		// values 0 to 2.
		GUI.Label(new Rect(135, 192, 165, 40), pstatus[p2set], "info");
		GUI.Label(new Rect(490, 192, 165, 40), pstatus[p3set], "info");
		GUI.Label(new Rect(70 , 490, 165, 40), pstatus[p1set], "info");
		GUI.Label(new Rect(565, 490, 165, 40), pstatus[p4set], "info");

		if(GUI.Button (new Rect (95, 192, 35, 40), "", "lbutton"))
		{
			audio.PlayOneShot(navSound);
			p2set = SelectPlayer(p2set, -1);
		}

		if(GUI.Button (new Rect (305, 192, 35, 40), "", "rbutton"))
		{
			audio.PlayOneShot(navSound);
			p2set = SelectPlayer(p2set, 1);
		}
		
		if(GUI.Button (new Rect (30, 490, 35, 40), "", "lbutton"))
		{
			audio.PlayOneShot(navSound);
			p1set = SelectPlayer(p1set, -1);
		}
		
		if(GUI.Button (new Rect (240, 490, 35, 40), "", "rbutton"))
		{
			audio.PlayOneShot(navSound);
			p1set = SelectPlayer(p1set, 1);
		}

		if(GUI.Button (new Rect (448, 192, 35, 40), "", "lbutton"))
		{
			audio.PlayOneShot(navSound);
			p3set = SelectPlayer(p3set, -1);
		}
		
		if(GUI.Button (new Rect (660, 192, 35, 40), "",  "rbutton"))
		{
			audio.PlayOneShot(navSound);
			p3set = SelectPlayer(p3set, 1);
		}
				
		if(GUI.Button (new Rect (525, 490, 35, 40), "", "lbutton"))
		{
			audio.PlayOneShot(navSound);
			p4set = SelectPlayer(p4set, -1);
		}
		
		if(GUI.Button (new Rect (735, 490, 35, 40), "", "rbutton"))
		{
			audio.PlayOneShot(navSound);
			p4set = SelectPlayer(p4set, 1);
		}


		if (GUI.Button (new Rect (358, 220, 80, 80), "", "okbutton")) {		
						// The lowest-numbered non-zero seat takes the first turn; if every seat is
						// 0, gTurn keeps its previous value.
						if (p1set > 0)	
						gTurn = 1;
			else			if (p2set > 0)
						gTurn = 2;
			else			if (p3set > 0)
						gTurn = 3;
			else			if (p4set > 0)
						gTurn = 4;
				
						int activeSeats = 0;				
						if (p1set > 0) 		activeSeats++;
						if (p2set > 0) 		activeSeats++;
						if (p3set > 0)		activeSeats++;
						if (p4set > 0)		activeSeats++;

			audio.PlayOneShot(navSound);

						// The game starts only with two or more non-zero seats; with fewer, the
						// button just plays the sound.
						if (activeSeats > 1) {
								GameGUI.showWin = false;
			    				GameGUI.gamePlaying = true;
								TransitionManager.Instance.LoadScene("LudoGame", true);
			    		}
				}
	}

	/// <summary>
	/// Steps a seat value by b and wraps it within 0 to 2, so 2+1 becomes 0 and 0-1 becomes 2; the
	/// callers here pass only steps of +1 or -1.
	/// </summary>
	public int SelectPlayer(int a, int b)
	{		
		a+=b;
		if(a > 2)	a = 0;
		if(a < 0)	a = 2;			
		return a;
	}
	

}                    
