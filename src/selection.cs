using UnityEngine;

// A selection marker that moves to the side of the player whose turn it is.

public class selection : MonoBehaviour 
{
	/// <summary>
	/// The marker corners follow the player order P1, P2, P3, P4 in steps of 90° around the centre.
	/// The y of 0.1 keeps it just above the board.
	/// </summary>
	public void Update()
	{
		switch (game.turn)
		{
			case game.PlayerTurn.P1 : transform.position = new Vector3(27,.1f,27); break;
			case game.PlayerTurn.P2 : transform.position = new Vector3(27,.1f,-27); break;
			case game.PlayerTurn.P3 : transform.position = new Vector3(-27,.1f,-27); break;
			case game.PlayerTurn.P4 : transform.position = new Vector3(-27,.1f,27); break;
		}
	}
}
