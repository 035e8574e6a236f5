/*
 * Once game.winner is set, the camera is parented to the winner's transform, turns toward it
 * smoothly, and moves forward until it is within dist while the winner's transform spins.
 */
using UnityEngine;

public class cam : MonoBehaviour {
	public Transform target;
	public float damping = 6.0f;
	public float dist;
	public Transform[] transArray;
	
	// Use this for initialization
	public void Start () {
		target = null;
	}
	
	// Update is called once per frame
	public void LateUpdate () {
		if(game.winner != game.PlayerTurn.X){
			// transArray is indexed by the winner's enum value.
			target = transArray[(int)game.winner];
			transform.parent = transArray[(int)game.winner];
		}
		if(game.winner != game.PlayerTurn.X && target != null) {
			 var rotation = Quaternion.LookRotation(target.position - transform.position);
            // Scaling the Slerp by deltaTime*damping eases the turn, closing a part of the
            // remaining angle each frame.
            transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * damping);
            float distance = Vector3.Distance(transform.position, transArray[(int)game.winner].position);
            if(distance > dist){
                transform.Translate(0.0f, 0.0f, 50f * Time.deltaTime);
            }
            transArray[(int)game.winner].Rotate(0.0f, 20f * Time.deltaTime, 0.0f);
		}
	}
}
