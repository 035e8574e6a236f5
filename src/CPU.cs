/*
 * Plays turns for seats marked cpu. In dice mode Update waits throwDelay seconds on a shared
 * counter and then rolls. In select mode it waits selectDelay seconds and then calls SelectPiece.
 * The isThrow and isSelect flags stop an action from repeating, and nothing in this class clears
 * them. SelectPiece scores the current player's four pieces with GetPieceScore and clicks the one
 * with the best score.
 */
using UnityEngine;

public class CPU : MonoBehaviour {
	public game gameScript; //script reference 
	public dice diceScript;//script reference 
	public float counter;
	public float throwDelay;
	public float selectDelay;
	public bool isThrow;
	public bool isSelect;
  	public int newPiece;
  	public int canEat;
  	public int inHouse;
	public int roadValue;
	
	// Use this for initialization
	public void Start () {
		gameScript = GameObject.Find("game").GetComponent<game>();
		diceScript = GameObject.Find("dice").GetComponent<dice>();
	}
	
	// Update is called once per frame
	public void Update () {
		// The CPU rolls only while no one has won, which is when winner is X.
		if (game.gameMode == game.Mode.dice && game.winner == game.PlayerTurn.X && gameScript.players[(int)game.turn] == game.Player.cpu && !isThrow) {
			if(counter < throwDelay){
				// The counter adds up seconds. With throwDelay 1.5 the roll happens on the first
				// frame after about 1.5 s have passed, and then the counter resets for the select
				// delay.
				counter += 1.0f * Time.deltaTime;
			}else{
				counter = 0.0f;
				diceScript.CPUDice();
				isThrow = true;
			}
		}
		
		if (game.gameMode == game.Mode.select && gameScript.players[(int)game.turn] == game.Player.cpu && !isSelect)
		{
			if(counter < selectDelay)
			{
				counter += 1.0f * Time.deltaTime;
			}else{
				counter = 0.0f;
				SelectPiece();
				isSelect = true;
			}
		}
	}
	
	public void SelectPiece(){
		
		// Because the comparison below is strict, a tie keeps the lower index. If every score is
		// 0, sPiece stays 0 and piece 0 is clicked anyway.
		int[] scores = new int[4];
		int maxscore = 0;
		int sPiece = 0;
		switch(game.turn){
			case game.PlayerTurn.P1:
				if (gameScript.players[1] == game.Player.cpu){
					for (int i = 0; i < 4; i++){
						scores[i] = GetPieceScore(gameScript.p1pieces[i]);
					}
					
					for (int i = 0; i < 4; i++){
						if (scores[i] > maxscore){
							maxscore = scores[i];
							sPiece = i;
						}
					}
					
					isSelect = true;
					gameScript.p1pieces[sPiece].GetComponent<piece1>().Click(game.PlayerTurn.P1);
				}
				break;
				
			case game.PlayerTurn.P2:
				if (gameScript.players[2] == game.Player.cpu){
					for (int i = 0; i < 4; i++){
						scores[i] = GetPieceScore(gameScript.p2pieces[i]);
					}
					
					for (int i = 0; i < 4; i++){
						if (scores[i] > maxscore){
							maxscore = scores[i];
							sPiece = i;
						}
					}
					
					isSelect = true;
					gameScript.p2pieces[sPiece].GetComponent<piece1>().Click(game.PlayerTurn.P2);
				}
				break;
				
			case game.PlayerTurn.P3:
				if (gameScript.players[3] == game.Player.cpu){
					for (int i = 0; i < 4; i++){
						scores[i] = GetPieceScore(gameScript.p3pieces[i]);
					}
					
					for (int i = 0; i < 4; i++){
						if (scores[i] > maxscore){
							maxscore = scores[i];
							sPiece = i;
						}
					}
					
					isSelect = true;
					gameScript.p3pieces[sPiece].GetComponent<piece1>().Click(game.PlayerTurn.P3);
				}
				break;
				
			case game.PlayerTurn.P4:
				if (gameScript.players[4] == game.Player.cpu){
					for (int i = 0; i < 4; i++){
						scores[i] = GetPieceScore(gameScript.p4pieces[i]);
					}
					
					for (int i = 0; i < 4; i++){
						if (scores[i] > maxscore){
							maxscore = scores[i];
							sPiece = i;
						}
					}
					
					isSelect = true;
					gameScript.p4pieces[sPiece].GetComponent<piece1>().Click(game.PlayerTurn.P4);
				}
				break;
				
		}
	}
	
	/// <summary>
	/// Pieces that cannot move score 0. Pieces in the pack always score 0. A start piece scores
	/// newPiece only on a 6 and only if its start field is not already held by the current player.
	/// A piece in game that can move gets 100, plus canEat, plus inHouse, plus road times
	/// roadValue. For example, a movable piece that can eat with canEat 50, road 10 and roadValue 2
	/// scores 100+50+20=170.
	/// </summary>
	public int GetPieceScore(GameObject o) {
		int score= 0;
		piece1 pieceScript = o.GetComponent<piece1>();
		game.PieceMode pmode = pieceScript.pMode;
		
		if (pmode == game.PieceMode.pack){
			return 0;
		}
		
		//start piece
		if (pmode == game.PieceMode.start && game.diceNo == 6){
			if (game.f[pieceScript.sField] != game.turn){
				score += newPiece;
			}else{
				return 0;
			}
		}else if (pmode == game.PieceMode.start && game.diceNo != 6){
			return 0;
		}

		if (pmode == game.PieceMode.ingame) {
			if (pieceScript.CanCPUMove()){
				score += 100;
				if (pieceScript.CanCPUEat()){
					score += canEat;
				}
				if (pieceScript.IsCPUHouse()){
					score += inHouse;
				}
				// The road term makes pieces that have travelled farther score higher.
				score += pieceScript.road * roadValue;
			}else{
				return 0;
			}
		}
		return score;
	}
}
