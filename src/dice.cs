/*
 * Rolls a six-sided die, either when a human clicks it or when CPUDice is called, then spins the
 * die object for about one second before snapping it to the rolled face. The result is published
 * through the static game fields, and one throw is used up. ChangeMode then either enters piece
 * selection, if any piece of the current player can move, or grants another throw or passes the
 * turn.
 */
using UnityEngine;

public class dice : MonoBehaviour 
{
	public static int drop;
	
	public float counter;
	public bool count;
	
	public game gameScript;
	public CPU cpuScript;
	
	public AudioClip diceSound;
	
	public void Start()
	{
		gameScript = GameObject.Find("game").GetComponent<game>();
		cpuScript = GameObject.Find ("CPU").GetComponent<CPU>();
	}
	
	public void Update()
	{
		if (count == true)
		{
			// The counter grows by 10 per second, so the spin lasts about one second before it
			// reaches 10.
			counter+=10*Time.deltaTime;
			transform.Rotate(1000*Time.deltaTime, 1000*Time.deltaTime, 1000*Time.deltaTime);
			
			if (counter>=10)
			{
				counter = 0;
				count = false;
				
				gameScript.DiceSound();
				SetDice();
			}
		}
	}
	
	public void OnMouseUp()
	{
		// The count check stops a second click from rerolling while the die is still spinning.
		if (game.gameMode == game.Mode.dice && game.winner == game.PlayerTurn.X && gameScript.players[(int)game.turn] == game.Player.human && count == false)
		{
			// The upper bound of the int overload is exclusive, so the result is 1 to 6.
			drop = Random.Range(1,7);
			count = true;
		}
	}
	
	// CPU Dice roll
	public void CPUDice()
	{
		if (count == false)
		{
			drop = Random.Range(1,7);
			count = true;
		}
	}

	
	public void SetDice()
	{
		switch (drop)
		{
			case 1 : transform.eulerAngles = new Vector3(0,135, 180); break;
			case 2 : transform.eulerAngles = new Vector3(90, 45, 0); break;
			case 3 : transform.eulerAngles = new Vector3(0, 45, -90); break;
			case 4 : transform.eulerAngles = new Vector3(0, 45, 90); break;
			case 5 : transform.eulerAngles = new Vector3(-90, 45, 0); break;
			case 6 : transform.eulerAngles = new Vector3(0, 135, 0); break;
		}
		
		game.diceNo = drop;
		// With every piece in base, CheckThrowNo sets 3, which allows three rolls before the turn
		// passes.
		game.throwNo--;
		
		ChangeMode();
	}
	
	// to "move" mode or new player (based on choice)
	public void ChangeMode()
	{
		if (CheckForMove())
		{
			game.gameMode = game.Mode.select;
			cpuScript.isSelect = false;
		}
		else
		{
			// A six with no legal move still grants one more throw. The mode stays dice, so the
			// same player rolls again.
			if (game.diceNo == 6)
			{
				game.throwNo = 1;
			}
			
			if (game.throwNo > 0)
			{
				cpuScript.isThrow = false;
				cpuScript.isSelect = false;
			}
			else
			{
				gameScript.ChangePlayer();
			}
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

		// pieces stays null if turn is not P1..P4, and then this loop throws.
		foreach (GameObject o in pieces)
		{	
			// This uses drop, which equals game.diceNo once SetDice has run.
			if (o.GetComponent<piece1>().CanIMove(drop, p))
			{
				return true;
			}
		}
		
		return false;
	}
}
