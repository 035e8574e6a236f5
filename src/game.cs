using UnityEngine;
using ChartboostSDK;

// game script contains main functions that both players (cpu or human) use at the cme time (as weel as some GUI)
// If a player (human) click on his/her piece, the function in the piece script can access main functions in this script.


public class game : MonoBehaviour 
{
	public enum Mode {start, setup, move, select, dice, win};
	public enum Player {off, human, cpu};
	public enum PlayerTurn {X, P1 = 1, P2, P3, P4};
	public enum PieceMode {start, ingame, pack};
	
	public Player[] players;
	
	/// <summary>
	/// Indexed 1..4 by base slot; slot 0 is never set.
	/// </summary>
	public static int[] p1start = new int[5];
	public static int[] p2start = new int[5];
	public static int[] p3start = new int[5];
	public static int[] p4start = new int[5];
	
	public GameObject p1o;
	public GameObject p2o;
	public GameObject p3o;
	public GameObject p4o;
	public static PlayerTurn turn;
	/// <summary>
	/// Board occupancy by field number, 1..56. X means empty, otherwise it holds the owning player.
	/// It is created only when a game starts from setup.
	/// </summary>
	public static PlayerTurn[] f;
	
	public static Mode gameMode;
	
	public string[] p1base;
	public string[] p2base;
	public string[] p3base;
	public string[] p4base;
	
	public static int diceNo;
	public static int throwNo;
	
	public static Vector3[] moveList;  
	public static GameObject selection;
	
	public static Vector3 startPos;
	public static int cmove;
	
	[HideInInspector]
	public float counter;
	
	public GameObject[] p1pieces;
	public GameObject[] p2pieces;
	public GameObject[] p3pieces;
	public GameObject[] p4pieces;
	
	public dice diceScript;
	public CPU cpuScript;
	
	public GUISkin ludoSkin;
	
	public static PlayerTurn winner;
	
	public AudioClip pieceSound;
	public AudioClip diceSound;
	public AudioClip winSound;
	
	public void Awake()
	{
		GameGUI.showWin = false;
		GameGUI.gamePlaying = true;
		
		if (GameGUI.started == true)
		{
			setup setupScript = GameObject.Find("setup").GetComponent<setup>();
			// players uses indexes 1..4, so the Inspector array needs at least five entries.
			players[1] = (Player)setupScript.p1set;
			players[2] = (Player)setupScript.p2set;
			players[3] = (Player)setupScript.p3set;
			players[4] = (Player)setupScript.p4set;
			turn = (PlayerTurn)setupScript.gTurn;
			winner = PlayerTurn.X;
			f = new PlayerTurn[57];		
		}	
	}
	
	public void Start()
	{
		diceScript = GameObject.Find("dice").GetComponent<dice>();
		cpuScript = GameObject.Find ("CPU").GetComponent<CPU>();
		CreatePlayers();
		
		// Must run after CreatePlayers, because it counts tagged pieces that CreatePlayers spawns.
		CheckThrowNo((int)turn);
			
		gameMode = Mode.dice;	
		cpuScript.isThrow = false;
		cpuScript.isSelect = false;
	}
	
	public void Update()
	{
		if (winner == PlayerTurn.X)
		{
			CheckForWinner();
		}	
	}
	
	// Create the four pieces for each player. These pieces stay in the "p1base" etc. until you roll a 6.
	public void CreatePlayers()
	{
		// Base names come from p1base[1..4] and baseField stores that same slot, so EatPiece can
		// send a piece back to its own spot.
		if (players[1] == Player.human || players[1] == Player.cpu)
		{
			p1pieces = new GameObject[4];
			
			for (int i = 1; i<=4; i++)
			{
				Vector3 pos = GameObject.Find(p1base[i]).transform.position;
				GameObject go = Instantiate(p1o, pos, Quaternion.identity) as GameObject;
				p1start[i] = 1;
				p1pieces[i-1] = go;
				go.GetComponent<piece1>().baseField = i;			
			}
		}
		
		if (players[2] == Player.human || players[2] == Player.cpu)
		{
			p2pieces = new GameObject[4];
			
			for (int i = 1; i<=4; i++)
			{
				Vector3 pos = GameObject.Find(p2base[i]).transform.position;
				GameObject go = Instantiate(p2o, pos, Quaternion.identity) as GameObject;
				p2start[i] = 1;
				p2pieces[i-1] = go;	
				go.GetComponent<piece1>().baseField = i;		
			}
		}

		if (players[3] == Player.human || players[3] == Player.cpu)
		{
			p3pieces = new GameObject[4];
			
			for (int i = 1; i<=4; i++)
			{
				Vector3 pos = GameObject.Find(p3base[i]).transform.position;
				GameObject go = Instantiate(p3o, pos, Quaternion.identity) as GameObject;
				p3start[i] = 1;
				p3pieces[i-1] = go;	
				go.GetComponent<piece1>().baseField = i;			
			}
		}
		
		if (players[4] == Player.human || players[4] == Player.cpu)
		{
			p4pieces = new GameObject[4];
			
			for (int i = 1; i<=4; i++)
			{
				Vector3 pos = GameObject.Find(p4base[i]).transform.position;
				GameObject go = Instantiate(p4o, pos, Quaternion.identity) as GameObject;
				p4start[i] = 1;
				p4pieces[i-1] = go;	
				go.GetComponent<piece1>().baseField = i;				
			}
		}
	}
	
	// change mode depending on player
	public void ChangeMode()
	{
		// A six keeps the same player and grants exactly one more throw.
		if (diceNo == 6)
		{
			gameMode = Mode.dice;	
			cpuScript.isThrow = false;
			cpuScript.isSelect = false;
			throwNo = 1;
		}
		else
		{
			ChangePlayer();
			gameMode = Mode.dice;	
			cpuScript.isThrow = false;
			cpuScript.isSelect = false;
		}
	}
	
	// choose next player
	public void ChangePlayer()
	{
		// Moves round from the current player and skips seats that are off. With turn = P3, it
		// tries 4, then 1 (5 - 4), then 2, then 3. If no seat is active, turn stays as it was.
		for (int i = 1; i<5; i++)
		{ 
			int nextPlayer = (int)turn;
			nextPlayer += i;
			if (nextPlayer > 4)
			{
				nextPlayer-=4;
			}
			if (players[nextPlayer] == Player.human || players[nextPlayer] == Player.cpu)
			{
				turn = (PlayerTurn)nextPlayer;
				CheckThrowNo(nextPlayer);
				break;
			}
		}
		
		gameMode = Mode.dice;	
		cpuScript.isThrow = false;
		cpuScript.isSelect = false;
	}
	
	// If all pieces are base, th player has three throws before changing to the next player
	public void CheckThrowNo(int p)
	{	
		int counter = 0;
		string player = string.Empty;
		
		switch(p)
		{
			case 1 : player = "P1"; break;
			case 2 : player = "P2"; break;
			case 3 : player = "P3"; break;
			case 4 : player = "P4"; break;
		}
		
		GameObject[] pieces = GameObject.FindGameObjectsWithTag(player);
		
		foreach (GameObject o in pieces)
		{	
			if (o.GetComponent<piece1>().pMode == PieceMode.ingame)
			{
				counter++;
			}
		}
		
		// Only ingame pieces count. Packed pieces do not, so a player whose other pieces are all
		// in base or packed gets three throws again.
		if (counter == 0)
		{
			throwNo = 3;
		}
		else
		{
			throwNo = 1;
		}
	}
	
	// GUI related
	public void OnGUI()
	{
		GUI.skin = ludoSkin;
		
		// GUI is laid out for 800x550 and stretched to fit the screen, without keeping the aspect
		// ratio.
		Vector3 scale = new Vector3(Screen.width / 800f, Screen.height / 550f, 1f);
        GUI.matrix = Matrix4x4.Scale(scale);
	}
	
	// checks if a player is a winner, checks the "f" array which stores where all pieces are. If all pieces of a player is in their own "house", thye win.
	public void CheckForWinner()
	{
		// Each player's four home fields are checked for that player's mark: P1 53..56, P2 11..14,
		// P3 25..28, P4 39..42. Players are checked in order and only the first winner is
		// recorded.
		int p1Win = 0;
		int p2Win = 0;
		int p3Win = 0;
		int p4Win = 0;
		
		// 53 + 3 = 56, the last valid index of f.
		int homeStart = 53;
		for (int i = 0; i<4; i++)
		{
			if (f[homeStart+i] == PlayerTurn.P1)
			{
				p1Win++;
			}
		}
		
		if (p1Win == 4)
		{
			winner = PlayerTurn.P1;
			GameGUI.showWin = true;
			audio.PlayOneShot(winSound);
			Chartboost.showInterstitial(CBLocation.Default);
			return;
		}
		
		homeStart = 11;
		for (int i = 0; i<4; i++)
		{
			if (f[homeStart+i] == PlayerTurn.P2)
			{
				p2Win++;
			}
		}
		
		if (p2Win == 4)
		{
			winner = PlayerTurn.P2;
			GameGUI.showWin = true;
			audio.PlayOneShot(winSound);
			AdsManager.instance.ShowAd();
			return;
		}
		
		homeStart = 25;
		for (int i = 0; i<4; i++)
		{
			if (f[homeStart+i] == PlayerTurn.P3)
			{
				p3Win++;
			}
		}
		
		if (p3Win == 4)
		{
			winner = PlayerTurn.P3;
			GameGUI.showWin = true;
			audio.PlayOneShot(winSound);
			AdsManager.instance.ShowAd();
			return;
		}
		
		homeStart = 39;
		for (int i = 0; i<4; i++)
		{
			if (f[homeStart+i] == PlayerTurn.P4)
			{
				p4Win++;
			}
		}
		
		if (p4Win == 4)
		{
			winner = PlayerTurn.P4;
			GameGUI.showWin = true;
			audio.PlayOneShot(winSound);
			AdsManager.instance.ShowAd();
			return;
		}	
	}
	
	// sounds
	public void MoveSound()
	{
		audio.PlayOneShot(pieceSound);
	}
	
	public void DiceSound()
	{
		audio.PlayOneShot(diceSound);
	}

}
