using UnityEngine;
#pragma warning disable 219

public class SetWindows7Quality : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
