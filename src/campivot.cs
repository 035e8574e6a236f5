/*
 * Every frame, eases the pivot's yaw toward angles[(int)game.turn] and holds the pitch at 350
 * degrees.
 */
using UnityEngine;

public class campivot : MonoBehaviour {
	public int[] angles;
	
	public void Update () {
        float camangle = transform.localEulerAngles.y;
        transform.localEulerAngles = Vector3.Lerp(new Vector3(350f,camangle,0.0f), new Vector3(350f,angles[(int)game.turn],0.0f),Time.deltaTime * 2f);
	}
}
