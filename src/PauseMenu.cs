/*
 * Escape toggles a pause that freezes Time.timeScale at 0; while paused, OnGUI draws four buttons
 * laid out in an 890 by 500 space scaled to the screen. Update reads W/S or the arrow keys to move
 * selectedIndex around menuOptions, and Return to set clicked. OnGUI then focuses the control
 * named menuOptions[selectedIndex] and runs the action of whichever named button holds focus. Main
 * fills menuOptions with the same names the buttons are given, and keyboard focus depends on that
 * match.
 */
using UnityEngine;

public class PauseMenu : MonoBehaviour

{

	public bool isPaused;
		public GUISkin MySkin;
		public  int FaseleLeft;
		public  int FaseleUp;
		public   int FaseleDokme1;
		public   int FaseleDokme2;
		public   int FaseleDokme3;
		public   int FaseleDokme4;
		public   int ErtefaDokme;
		public   int TulDokme;
		
		public string Dokme1;
		public string Dokme2;
		public string Dokme3;
		public string Dokme4;
	string[] menuOptions = new string[4];
	private bool clicked;
	public int selectedIndex = 0;
	
	/// <summary>
	/// Wraps at both ends: with four items, up from 0 gives 3 and down from 3 gives 0. Any other
	/// direction returns selectedItem unchanged.
	/// </summary>
	public virtual int  menuSelection ( string[]   menuItems , int  selectedItem , string  direction  ){
		if( direction == "up") if( selectedItem == 0) selectedItem = menuItems.Length -1; else selectedItem--;
		if( direction == "down") if(selectedItem == menuItems.Length -1) selectedItem = 0; else selectedItem++;
		return selectedItem;
	}


	public virtual void  Update (){
		if( Input.GetKeyDown( KeyCode.Escape ) && isPaused == false)
		{
			Time.timeScale = 0;
			isPaused = true;
			clicked = false;	// a Return from before the pause picks nothing
		}
		else if( Input.GetKeyDown( KeyCode.Escape ) && isPaused == true)
		{
			Time.timeScale = 1;
			isPaused = false;
		}
		
		
			int lastSelected = selectedIndex;
			if (Input.GetKeyDown(KeyCode.S) || Input.GetKeyDown(KeyCode.DownArrow)) selectedIndex = menuSelection(menuOptions, selectedIndex, "down");
			if (Input.GetKeyDown(KeyCode.W) || Input.GetKeyDown(KeyCode.UpArrow)) selectedIndex = menuSelection(menuOptions, selectedIndex, "up");
			if (Input.GetKeyDown(KeyCode.Return))
			{
				clicked = true;
			}
			// Moving the selection cancels a pending Return, so it does not fire on the newly
			// selected button.
			if (lastSelected != selectedIndex)
			{
				clicked = false;
			}
	}

	public virtual void  OnGUI (){

		GUI.skin = MySkin;
		// On a 1780 by 1000 screen both factors are 2, so a button at x 100 draws at 200.
		GUIUtility.ScaleAroundPivot(new Vector2(Screen.width/ 890f,Screen.height/500f), Vector2.zero);
		
		
     	if (isPaused)
     	{
			GUI.SetNextControlName ("Tutorial");
			// ORing clicked makes every button pass on Return, but the focus check lets only the
			// selected one act.
			if (GUI.Button (new Rect (FaseleLeft, FaseleDokme1 + FaseleUp, TulDokme, ErtefaDokme), Dokme1, string.Empty) || clicked == true)
			if (GUI.GetNameOfFocusedControl () == "Tutorial") {
				}
			
			GUI.SetNextControlName ("Play");
			if (GUI.Button(new Rect(FaseleLeft , FaseleDokme2 + FaseleUp, TulDokme, ErtefaDokme), Dokme2, string.Empty) || clicked == true)
			if(GUI.GetNameOfFocusedControl() == "Play") {
				selectedIndex=0;
				isPaused = false;
        		Time.timeScale = 1;
				}
			
				GUI.SetNextControlName ("High Scores");
			if (GUI.Button (new Rect (FaseleLeft, FaseleDokme3 + FaseleUp, TulDokme, ErtefaDokme), Dokme3, string.Empty) || clicked == true)
			if (GUI.GetNameOfFocusedControl () == "High Scores") {
				selectedIndex=0;
				isPaused = false;
				Application.LoadLevel("05.Level1");
				Time.timeScale = 1;
				}
			
			GUI.SetNextControlName ("Exit");
			if (GUI.Button (new Rect (FaseleLeft, FaseleDokme4 + FaseleUp,TulDokme, ErtefaDokme), Dokme4, string.Empty) || clicked == true)
			if (GUI.GetNameOfFocusedControl () == "Exit") {
				selectedIndex=0;
				isPaused = false;
				Time.timeScale = 1;
				Application.LoadLevel("03.MainMenu");
				}
				
				GUI.FocusControl(menuOptions[selectedIndex]);
        	}	
			
}

	 public virtual void  Main (){
		menuOptions [0] = "Tutorial";
		menuOptions [1] = "Play";
		menuOptions [2] = "High Scores";
		menuOptions [3] = "Exit";
	}
}
