/*
 * Shows a localized win screen with immediate-mode GUI. On PlayerWIN it waits 1.9 seconds, sets a
 * flag and posts WinScreenShown; after that OnGUI draws a title box, message, score box and a
 * Ready button that posts Continuar and loads scene 0. Layout is designed on a 960 by 540 canvas
 * scaled to the screen, with a portrait variant.
 */
using UnityEngine;

public class WINScreen : MonoBehaviour {
	
	public GUISkin WINScreenGUI;
	public GUISkin ScoreGUI;
	
	private bool showWinScreen;
	
	/// <summary>
	/// Read once in Start, so later rotations do not change the layout; orientations other than
	/// LandscapeLeft and Portrait draw nothing.
	/// </summary>
	private ScreenOrientation orientation;
	
	string SelectedLanguage;
	string Congratulations;
	string CongratulationsText;
	
	string Ready;
	
	float Width = 960f;
	float Height = 540f;
	
	// Use this for initialization
	void Start () {
		NotificationCenter.DefaultCenter().AddObserver (this, "PlayerWIN");
		
		orientation = Screen.orientation;
		
		// A language other than English or Spanish leaves all three strings null.
		if (Application.isEditor) {
			SelectedLanguage = "Spanish"; }else {
			SelectedLanguage = EstadoJuegoHM.estadoJuegoHM.selectedLanguage; }
			
			if (SelectedLanguage == "English") {
			Congratulations = "Congratulations";
			CongratulationsText = "Good work you've accomplished.";
			Ready = "Ready"; }

			if (SelectedLanguage == "Spanish") {
			Congratulations = "Felicidades";
			CongratulationsText = "Buen trabajo lo has logrado.";
			Ready = "Listo"; }
	}
	
	void PlayerWIN(Notification notificacion){
		Invoke ("showScreen", 1.9f);
	}
	
	void showScreen(){
		showWinScreen = true;
		
		NotificationCenter.DefaultCenter().PostNotification(this, "WinScreenShown");
	}
	
	void OnGUI(){
		
		
		// LANDSCAPE LEFT
		
		if (orientation == ScreenOrientation.LandscapeLeft) {	
			
			// Scales the 960x540 design space to the screen; on 1920x1080 both factors are 2, so
			// the 950-wide box spans 1900 pixels.
			GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3 (Screen.width / Width, Screen.height / Height, 1));
			
			//----MENU-------MENU----------MENU--------------//
			
			if (WINScreenGUI) {
				GUI.skin = WINScreenGUI;
				
				if (showWinScreen) {
					GUI.Box (new Rect (5, 5, 950, 530), Congratulations);	
					GUI.Label(new Rect (40, 165, 470, 450), CongratulationsText);					

				if (ScoreGUI) {
					GUI.skin = ScoreGUI; 
					GUI.Box (new Rect (195, 465, 150, 220), ""); }
										
							if (WINScreenGUI){
								GUI.skin = WINScreenGUI;
								if (GUI.Button(new Rect (580, 440, 300, 75), Ready))
									{
										// Posting Continuar first restores Time.timeScale to 1,
										// which otherwise persists into scene 0.
										NotificationCenter.DefaultCenter ().PostNotification (this, "Continuar");
										Application.LoadLevel(0); 
									}
								}								
							}
						}
				}
		
		
		// PORTRAIT
		
		if (orientation == ScreenOrientation.Portrait) {

					
					// Portrait swaps the divisors, mapping a 540-wide by 960-tall design space.
					GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3 (Screen.width / Height, Screen.height / Width, 1));
					
					//----MENU-------MENU----------MENU--------------//
				
					if (WINScreenGUI) {
						GUI.skin = WINScreenGUI;
					
						if (showWinScreen) {
							GUI.Box (new Rect (5, 5, 530, 950), Congratulations);	
							GUI.Label(new Rect (40, 165, 470, 450), CongratulationsText);	
								
				if (ScoreGUI) {
					GUI.skin = ScoreGUI; 
					GUI.Box (new Rect (195, 465, 150, 220), ""); }
						
							
							if (WINScreenGUI){
								GUI.skin = WINScreenGUI;
								if (GUI.Button(new Rect (120, 765, 300, 75), Ready))
								{
									NotificationCenter.DefaultCenter ().PostNotification (this, "Continuar");
									Application.LoadLevel(0); 
								}
							}								
						}
					}
				}	
	}
}
