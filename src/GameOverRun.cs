/*
 * Game over screen for the run mode. It shows the run score and the saved best run score. When
 * lives remain, the left button reloads the level; when none remain, it becomes an ad button that
 * grants lives. Lives are polled from EstadoJuegoHM so the button switches as soon as the count
 * changes.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class GameOverRun : MonoBehaviour {

	public GUISkin GameOverGUI;
	public GUISkin TotalScoreGUI;
	public GUISkin BestScoreGUI;
	public PuntuacionRun puntuacionRun;

	public float Width;
	public float Height;
	public string CourrentLvl;
	private string SelectedLanguage;
	private string GameOverText;
	private string TotalScore;
	private string BestScore;
	private int bestScoreRun;
	private int ScoreRun;
	private int Lives;

	
	// Use this for initialization
	void Start () {
		
		// Only "English" and "Spanish" fill the labels; the singleton must already exist.
		SelectedLanguage = EstadoJuegoHM.estadoJuegoHM.selectedLanguage;
		CourrentLvl = Application.loadedLevelName;

		// Virtual resolution used by the scaling matrix in OnGUI.
		Width = 960;
		Height = 540;

		if (SelectedLanguage == "English"){
			GameOverText = "Game Over";
			TotalScore = "Total Score";
			BestScore = "Best Score";
		}
		if (SelectedLanguage == "Spanish"){
			GameOverText = "Perdiste";
			TotalScore = "Puntuacion Total";
			BestScore = "Mejor Puntuacion";
			
		}

	}

	void FixedUpdate () {
		// Polled every physics step, so an ad reward or a timed life shows up here without
		// re-enabling the screen.
		Lives = EstadoJuegoHM.estadoJuegoHM.lives;
	}
	
	void OnEnable () {
		// Captured on enable; the best value comes from maxScoreRun.
		ScoreRun = puntuacionRun.scoreRun ;
		bestScoreRun = EstadoJuegoHM.estadoJuegoHM.maxScoreRun;
	}
	
	void OnGUI (){

		GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity,
		                            new Vector3 (Screen.width / Width, Screen.height / Height, 1));

		

		
		if (GameOverGUI) {
			GUI.skin = GameOverGUI;
			GUI.Label(new Rect(70, 50, 800, 120), GameOverText);
		}

		if (TotalScoreGUI) {
			GUI.skin = TotalScoreGUI;
			GUI.Label(new Rect(120, 190, 700, 120), TotalScore + ": " + ScoreRun);
		}

		if (BestScoreGUI) {
			GUI.skin = BestScoreGUI;
			GUI.Label(new Rect(120, 310, 700, 120), BestScore + ": " + bestScoreRun);
		}

		if (GameOverGUI) {
			GUI.skin = GameOverGUI;

			// The retry button is shown only while at least one life is left.
			if (Lives > 0){
				if(GUI.Button(new Rect(100, 440, 270, 35), "Reintentar")) {

					Application.LoadLevel(CourrentLvl);
				}
			}else { //Lives <= 0
				// The label shows whether an ad is ready, but the click is handled the same way
				// either way.
				if(GUI.Button(new Rect(100, 440, 270, 35), Advertisement.isReady() ? "Show Ad" : "Waiting...")) {

					Advertisement.Show(null, new ShowOptions {
						pause = true,
						resultCallback = result => {
							
						}
					});
					// The result callback is empty. Five lives are added and saved immediately
					// after Show is called, and the poll above then switches the button back to
					// retry.
					EstadoJuegoHM.estadoJuegoHM.lives = EstadoJuegoHM.estadoJuegoHM.lives + 5;
					EstadoJuegoHM.estadoJuegoHM.Guardar();
				}
			}

			if(GUI.Button(new Rect(570, 440, 270, 35), "Menu")) {				
				
				Application.LoadLevel("MainScene");
				
			}
		}
	}
}
