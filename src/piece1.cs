using UnityEngine;

// The "piece" script, which is the main script for each piece of every player. the script is attached to the piece, and if the piece is clicked on, the script "knows" the turn of that player etc.

public class piece1 : MonoBehaviour 
{
	/// <summary>
	/// road counts dice points moved. Once it reaches roadLimit, the piece switches to straight
	/// moves within its home fields up to fieldLimit.
	/// </summary>
	public int road;			// how many fields the piece has moved so far
	public int roadLimit;		// the main script will let the piece be entitled to move to the "house" (see "nearHome")
	public int roadEnd;			// total length of game. Used for CPU only
	
	public int fieldLimit;	// the "house" fields. Pieces can only move up to the limit, not beyond
	
	public bool nearHome;		// if entitled to move to "house"
	public int[] homeFields;	// fields that are in the "house" (used for CPU)
	public int[] skipFields;	// fields to skip. piece "jumps" these fields as they are not in the middle of the side (used in array FL below)
	
	public int sField;			// the start field for each piece
	public int cField;			// the current field the piece is in
	
	public int baseField;		// which field in the "base" the piece starts in (every player has four pieces. Both humans and CPU should be able to select one of these four
	
	public game.PieceMode pMode;		// mode of the piece, in base, ingame or packed
	
	public AnimationCurve moveCurve;	// curve to repesent "jump" or movement of piece
	
	public bool moving;
	
	public float counter;		// standard counter used for timing spacific actions etc
	
	public Vector3 startPos;
	public Vector3[] moveList;	// list of fields to move over. each field in a given number of fields needs to be covered. if a six is rolled, then six fields are in the moveList. Covering these fields are the main task for the game script and the piece functions itself.
	public int cmove;			// int to indicate how many fields the piece has currently moved. There are six fields in moveList so it starts with 0 and when -0 is reached, then move complete
	public game gameScript;
	public CPU cpuScript;
	
	public int toEatP;
	public int toEatF;
	
	public int[] FL;			// fields array. each roll need an array of fields to be covered in that turn. The whole special array is needed because some fields need to be corssed twice depending on the player. For example: if a player has a six, all fields could not be covered sequentially because a field could be occupied, and another player could be ina field further along. So the system will then add six fields to a players road in teh background (so to speak) so the piece would actually cover 12 fields while only six are seen. This is too make clicking on each player entitled to move to the same field (ifit is outside base etc).
	
	public void Start()
	{
		gameScript = GameObject.Find("game").GetComponent<game>();
		cpuScript = GameObject.Find ("CPU").GetComponent<CPU>();
	}
	
	public void Update()
	{
		// When every field between this piece and fieldLimit is taken (or it sits at the limit),
		// the piece can no longer move and becomes packed, which also keeps it out of
		// CheckThrowNo's ingame count.
		if (nearHome && pMode == game.PieceMode.ingame)
		{
			// Check if all home-fields are occupied. If so, set to "pack" and remove pieces from selection
			int freeFields = 0;
			int closeField = fieldLimit - cField;
			
			if (closeField> 0)
			{
				for (int i =1 ; i<= closeField; i++)
				{
					if (game.f[cField + i] == game.PlayerTurn.X)
					{
						freeFields++;
					}
				}
			}
			
			if (freeFields == 0)
			{
				pMode = game.PieceMode.pack;
			}
		}
		
		// Runs after the pack check, so a piece that reaches the limit is packed at the earliest
		// on the next frame.
		if (road >= roadLimit)
		{
			nearHome = true;
		}
		
		if (moving == true)
		{
		 	MovePiece(toEatP, toEatF);
		}
	}
	
	public void OnMouseUp()
	{
		// If the main script is in "select" mode and no winner yet
		if (game.gameMode == game.Mode.select && game.winner == game.PlayerTurn.X)
		{
			// Check which player is entitled to move (based on color based on tag)
			switch(tag)
			{
				case "P1" : 
					if (game.turn == game.PlayerTurn.P1 && gameScript.players[1] == game.Player.human)
					{
						Click(game.PlayerTurn.P1);
					} 
					break;
				case "P2" : 
					if (game.turn == game.PlayerTurn.P2 && gameScript.players[2] == game.Player.human)
					{
						Click(game.PlayerTurn.P2);
					} 
					break;
				case "P3" : 
					if (game.turn == game.PlayerTurn.P3 && gameScript.players[3] == game.Player.human)
					{
						Click(game.PlayerTurn.P3);
					} 
					break;
				case "P4" : 
					if (game.turn == game.PlayerTurn.P4 && gameScript.players[4] == game.Player.human)
					{
						Click(game.PlayerTurn.P4);
					} 
					break;
			}	
		}		
	}
	
	// Selection on piece
	public void Click(game.PlayerTurn p)
	{
		// If piece is "ingame" get the road left for the target field ("cf") and check the target field
		if (pMode == game.PieceMode.ingame)
		{
			int cf = 0;
		
			// While piece is not in "h" (home), package yet, get th target field
			if (nearHome == false)
			{
				cf = GetTargetField(cField, game.diceNo);
			
				// if the target field of the player is "taken by another player, nothing happens, and the player can select another piece.
				if (game.f[cf] != p)
				{				
					CreateMoveList();
					MakeMoveList();
					// Only this branch adds to road. Home-stretch moves in the else branch do not.
					road = road + game.diceNo;
				}
			}	
			else
			{
				// if piece just before "h", then target field will not need "traverseing" (as opposed to above. If a player has a close home area (1, 2, 3 fields) then the path will be "traversed") 
				cf = cField + game.diceNo;
				// A roll that overshoots fieldLimit cannot be used by this piece. If another piece
				// can use it, the click does nothing; otherwise the roll is spent.
				if (cf > fieldLimit)
				{
					// If eaten last copiece in h, get six and throw again
					// otherway, check for multiple jumps
					if (game.diceNo == 6)
					{
						if (CheckForMove())
						{
							return;
						}
						else
						{	
							moving = false;
							game.gameMode = game.Mode.dice;	
							cpuScript.isThrow = false;
							cpuScript.isSelect = false;
							game.throwNo = 1;
					
						}
					}
					else
					{
						if (CheckForMove())
						{
							return;
						}
						else
						{
							ChangePlayer();
						}
					}
				}
				else
				{
					if (game.f[cf] != p)
					{
						CreateMoveList();				
					 	MakeMoveList();
					}
				}	
			}
		}
		// if a s six has been rolled, and the field where the piece would land is empty (or taken by another player) then move the piece there. Throw again, either change mode to "dice" or "select)
		if (game.diceNo == 6 && pMode == game.PieceMode.start && game.f[sField] != game.turn)
		{
			Vector3 sFieldPosition = new Vector3(0,0,0);
			switch (game.turn)
			{
				case game.PlayerTurn.P1 : sFieldPosition = GameObject.FindWithTag("1").transform.position; break;
				case game.PlayerTurn.P2 : sFieldPosition = GameObject.FindWithTag("15").transform.position; break;
				case game.PlayerTurn.P3 : sFieldPosition = GameObject.FindWithTag("29").transform.position; break;
				case game.PlayerTurn.P4 : sFieldPosition = GameObject.FindWithTag("43").transform.position; break;
			}

			transform.position = sFieldPosition;
			pMode = game.PieceMode.ingame;
			cField = sField;
			
			if (game.f[sField] != game.PlayerTurn.X && game.f[sField] != game.turn)
			{
				toEatP = (int)game.f[sField];
				toEatF = sField;
				EatPiece(toEatP, toEatF);
			}
			
			game.f[sField] = game.turn;
			// Entering from base always gives one more throw.
			ChangePlayMode();
		}
	}
	
	// Target field calculations. Needs to "traverse" teh fiels at time. eg if piece field is 7 and rolled dice is 5, thenmove path is 8, 9, 13, 14, 15. (skip fields not in middle of the sides (13 and 14 in this example:)
	public int GetTargetField(int cf, int dice)
	{
		bool isSkipField = true;
		int targetField = 0;
		bool jumpPiece = false;
		
		for (int i = 1 ; i <= dice; i++)
		{
			targetField = cf + i;
			bool skipField = CheckField(targetField);
				
			if (skipField == false)
			{
				if (jumpPiece == true)
				{
					// Once a skip has happened, later steps keep the same +4 offset so the path
					// stays continuous.
					targetField +=4;
				}
			}
			else if (skipField == isSkipField)
			{
				targetField +=4;
				jumpPiece = true;
			}
			
			if (targetField > 56)
			{
				targetField -= 56;
			}
		}
		return targetField;	
	}
	
	public void ChangePlayMode() 
	{	
		cpuScript.isThrow = false;
		cpuScript.isSelect = false;
		game.gameMode = game.Mode.dice;	
		game.throwNo = 1;
	}
	
	// main function for moving the piece
	
	// Create a lsit of vectors to cover, the number of fields the piece is to traverse and then move into the taregt field
	public void MakeMoveList()
	{
		// Sized for the largest roll. Unused slots stay (0,0,0), which lastMoveList and
		// lengthMoveList treat as empty.
		moveList = new Vector3[6];
		Vector3 pos;
		
		int len = lastField() + 1;
		int hop = 0;
		for (int i = 0 ; i < len; i++)
		{
			// Only fields that are empty at this point become hop points, so occupied fields along
			// the way are passed over.
			if (game.f[FL[i]] == game.PlayerTurn.X)
			{
				pos = GameObject.FindWithTag(FL[i].ToString()).transform.position;
				moveList[hop] = pos;
				hop++;
			}
		}
		
		// If lst field inthe field list "FL" is taken by another player, attack that player and move there instead
		int lf = FL[lastField()];
		// A rival on the last field is added as the final hop and marked for capture once the move
		// finishes.
		if (game.f[lf] != game.PlayerTurn.X && game.f[lf] != game.turn)
		{
			toEatP = (int)game.f[lf];
			toEatF = lf;
			pos = GameObject.FindWithTag(lf.ToString()).transform.position;			
			int last = lengthMoveList();
			moveList[last] = pos;
		}
		
		startPos = transform.position;
		// Occupancy is updated at once, before the animation, so other checks during the move
		// already see the piece on its target.
		game.f[cField] = game.PlayerTurn.X;
		game.f[lf] = game.turn;
		cField = lf;
		
		game.gameMode = game.Mode.move;
		moving = true;	
	}
	
	/// <summary>
	/// Index of the last filled hop, or -1 if there is none.
	/// </summary>
	private int lastMoveList()
	{
		int end = -1;
		Vector3 empty = new Vector3(0,0,0);
		for (int i = 0; i<6; i++)
		{
			if (moveList[i] != empty)
			{
				end = i;
			}
		}
		
		return end;
	}
	
	private int lengthMoveList()
	{
		int end = 0;
		Vector3 empty = new Vector3(0,0,0);
		for (int i = 0; i<6; i++)
		{
			if (moveList[i] != empty)
			{
				end++;
			}
		}
		return end;
	}
	
	/// <summary>
	/// FL is filled from index 0, so the last positive entry marks where the path ends. An all-zero
	/// FL gives 0.
	/// </summary>
	private int lastField()
	{
		int end = 0;
		for (int i = 0; i<6; i++)
		{
			if (FL[i] > 0) 
			{
				end = i;
			}
		}
		
		return end;
	}
	
	// Create a list of fields to be traversed
	public void CreateMoveList()
	{
		bool isSkipField = true;
		bool skipField;
		int targetField;
		bool jumpPiece = false;
		FL = new int[6];

		// Uses the same stepping rule as GetTargetField, so FL[diceNo-1] always matches the target
		// field it would return.
		for (int i = 1 ; i <= game.diceNo; i++)
		{
			targetField = cField + i;
			skipField = CheckField(targetField);

			if (skipField == false)
			{
				if (jumpPiece == true)
				{
					targetField +=4;
				}
			}
			else if (skipField == isSkipField)
			{
				targetField +=4;
				jumpPiece = true;
			}
			
			if (targetField > 56)
			{
				targetField -= 56;
			}
			
			FL[i-1] = targetField;
		}
	}
	
	// Checks if the field is an outside corner ("skipField") and instead jumps to the ext field
	public bool CheckField(int f)
	{	
		for (int i = 0; i<skipFields.Length; i++)
		{
			if (f == skipFields[i])
			{
				return true;
			}
		}
		
		return false;
	}

	// Checks if a piece (either base, ingame or packed can be moved by a player
	public bool CanIMove(int dc, game.PlayerTurn p)
	{
		// if player is in base, and has a six, check if prospective field is free
		if (pMode == game.PieceMode.start)
		{
			if (dc == 6)
			{
				if (game.f[sField] != p)
				{
					return true;
				}
			}
			else
			{
				return false;
			}
		}
		// if player is ingame, and is not close to "h", then check if field free ("emptypiece")
		if (pMode == game.PieceMode.ingame)
		{
			int targetField = cField + dc;
			
			if (!nearHome)
			{
				// Uses game.diceNo instead of dc; the callers here pass game.diceNo anyway.
				int tf = GetTargetField(cField, game.diceNo);
				if (game.f[tf] != p)
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			else
			{
				if (targetField > fieldLimit)
				{
					return false;
				}
				else
				{
					if (game.f[targetField] != p)
					{
						return true;
					}
					else
					{
						return false;
					}
				}
			}
		}
		// if packed, then no move, return false
		else if (pMode == game.PieceMode.pack)
		{
			return false;
		}
		
		return false;
	}
	
	public void MovePiece(int ep, int ef)
	{
		// Piece has jumps
		if (counter < 1)
		{
			// At 5 per second, each hop takes about 0.2 s. moveCurve gives the height at each
			// point, producing the jump.
			counter+=5*Time.deltaTime;
			
			Vector3 npos = Vector3.Lerp(startPos, moveList[cmove], counter);
			npos.y = moveCurve.Evaluate(counter);
			transform.position = npos;
		}
		// Piece is eating another piece on it's path or targetfield
		else
		{
			counter = 0;
		
			gameScript.MoveSound();
		
			// Moves on to the next hop. After the last hop, any capture is done and the turn moves
			// on.
			if (cmove < lastMoveList())
			{
				cmove++;
				startPos = transform.position;
			}
			else
			{	
				cmove = 0;
				// Capture info is cleared in EatPiece, so a later move without a target skips this
				// step.
				if (toEatP > 0 || toEatF > 0)
				{
					EatPiece(ep, ef);
				}
				ChangeMode();
			}
		}
	}
	
	// eating a piece of the other player
	public void EatPiece(int p, int f)
	{
		string player = string.Empty;
		
		switch (p)
		{
			case 1 : player = "P1"; break;
			case 2 : player = "P2"; break;
			case 3 : player = "P3"; break;
			case 4 : player = "P4"; break;
		}
		
		GameObject[] pieces = GameObject.FindGameObjectsWithTag(player);
		
		foreach (GameObject o in pieces)
		{
			if (o.GetComponent<piece1>().cField == f)
			{
				o.GetComponent<piece1>().cField = 0;
				o.GetComponent<piece1>().road = 0;
				o.GetComponent<piece1>().nearHome = false;
				o.GetComponent<piece1>().pMode = game.PieceMode.start;
				string baseF = string.Empty;
				int pb = o.GetComponent<piece1>().baseField;
				
				switch (p)
				{
					case 1 : baseF = gameScript.p1base[pb]; break;
					case 2 : baseF = gameScript.p2base[pb]; break;
					case 3 : baseF = gameScript.p3base[pb]; break;
					case 4 : baseF = gameScript.p4base[pb]; break;
				}
				
				Vector3 newPos = GameObject.Find(baseF).transform.position;
				o.transform.position = newPos;
				toEatP = 0;
				toEatF = 0;

				return;
			}
		}
		
		return;
	}
	
	public void ChangeMode()
	{
		moving = false;		

		// A six after a finished move gives one more throw; anything else passes the turn.
		if (game.diceNo == 6)
		{
			moving = false;
			game.throwNo = 1;
			game.gameMode = game.Mode.dice;	
			cpuScript.isThrow = false;
			cpuScript.isSelect = false;
		}
		else
		{
			ChangePlayer();		
		}
	}

	// choose next player
	public void ChangePlayer()
	{
		for (int i = 1 ; i<5; i++)
		{ 
			int nextPlayer = (int)game.turn;
			nextPlayer += i;
			if (nextPlayer > 4)
			{
				nextPlayer-=4;
			}
			if (gameScript.players[nextPlayer] == game.Player.human || gameScript.players[nextPlayer] == game.Player.cpu)
			{
				game.turn = (game.PlayerTurn)nextPlayer;
				CheckThrowNo(nextPlayer);
				break;
			}
		}
		
		game.gameMode = game.Mode.dice;	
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
			if (o.GetComponent<piece1>().pMode == game.PieceMode.ingame)
			{
				counter++;
			}
		}
		
		if (counter == 0)
		{
			game.throwNo = 3;
		}
		else
		{
			game.throwNo = 1;
		}
	}
	// Checks if a player can move
	public bool CheckForMove()
	{
		game.PlayerTurn p = game.PlayerTurn.P1;	
		GameObject[] pieces = null;
		
		switch (game.turn)
		{
			case game.PlayerTurn.P1 : pieces = GameObject.FindGameObjectsWithTag("P1"); p = game.PlayerTurn.P1; break;
			case game.PlayerTurn.P2 : pieces = GameObject.FindGameObjectsWithTag("P2"); p = game.PlayerTurn.P2; break;
			case game.PlayerTurn.P3 : pieces = GameObject.FindGameObjectsWithTag("P3"); p = game.PlayerTurn.P3; break;
			case game.PlayerTurn.P4 : pieces = GameObject.FindGameObjectsWithTag("P4"); p = game.PlayerTurn.P4; break;
		}

		foreach (GameObject o in pieces)
		{	
			if (o.GetComponent<piece1>().CanIMove(game.diceNo, p))
			{
				return true;
			}
		}
		
		return false;
	}
	
	// CPU specific functions. Used in the CPu script
	public int GetCPUHouseDist()
	{
		// Dice points left to the end of the track, used to rank CPU choices.
		return roadEnd-road;
	}
	
	public bool CanCPUEat()
	{
		int cf;
	
		if (nearHome == false)
		{	
			cf = GetTargetField(cField, game.diceNo);
			if (game.f[cf] != game.PlayerTurn.X && game.f[cf] != game.turn)
			{
				return true;
			}
		}	
		else
		{
			cf = cField + game.diceNo;
			if (cf > fieldLimit)
			{
				return false;
			}
			if (game.f[cf] != game.PlayerTurn.X && game.f[cf] != game.turn)
			{
				return true;
			}
		}

		return false;
	}
	
	public bool CanCPUMove()
	{
		int cf;
	
		if (nearHome == false)
		{	
			cf = GetTargetField(cField, game.diceNo);
			if (game.f[cf] != game.turn)
			{
				return true;
			}
		}	
		else
		{
			cf = cField + game.diceNo;
			if (cf > fieldLimit)
			{
				return false;
			}
			if (game.f[cf] != game.turn)
			{
				return true;
			}
		}

		return false;
	}
	
	/// <summary>
	/// True when this roll would land on one of the first four entries of homeFields.
	/// </summary>
	public bool IsCPUHouse()
	{
		int cf = GetTargetField(cField, game.diceNo);
		for (int i = 0; i < 4 ; i++)
		{
			if (cf == homeFields[i])
			{
				return true;
			}
		}
		
		return false;
	}

}
