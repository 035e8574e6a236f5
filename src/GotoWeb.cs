/*
 * Opens a web page chosen by GamePlay.androidversion when the object is pressed and then released.
 * wasClicked is set on press and cleared on exit, so dragging off the collider before release
 * cancels the open. Activate and Deactivate have empty bodies.
 */
using UnityEngine;

public class GotoWeb : MonoBehaviour {
	private bool wasClicked;
	public GameObject moreGamesRequestor;

	// Use this for initialization
	public void Start () {
	}
	
	// Update is called once per frame
	public void Update () {
	}
	
	public void OnMouseDown()
	{
		wasClicked = true;
		Activate();
	}
	
	public void OnMouseUp()
	{
		// A release only counts if the press began on this object and the pointer never left it.
		if ( wasClicked == true )
		{		
			wasClicked = false;
			SoundEffect.Play(Sound.fxClick);
			if (GamePlay.androidversion == AndroidVersion.Amazon){
				Application.OpenURL ("http://www.lanmeza.com/index.php/products/kindlefireapps");
			}else if (GamePlay.androidversion == AndroidVersion.Nook){
				Application.OpenURL ("http://www.lanmeza.com/index.php/products/nookapps");
			}else{
				Application.OpenURL ("http://www.lanmeza.com/index.php/products/androidapps");
			}
		} 
	}
	
	public void OnMouseEnter()
	{
		if ( wasClicked == true )
		{
			Activate();
		}
	}
	
	public void  OnMouseExit()
	{
		wasClicked = false;
		Deactivate();
	}
	
	public void Activate()
	{
	}
	
	public void Deactivate()
	{
	}
}
