/*
 * Game over screen for the jump mode. It shows the run's score next to the saved best jump score,
 * with localized labels and buttons to retry the scene or return to MainScene. Everything is read
 * from EstadoJuegoHM and the Puntuacion component.
 */
using UnityEngine;

public class GameOverJump : MonoBehaviour {

	public GUISkin GameOverGUI;
	public GUISkin TotalScoreGUI;
	public GUISkin BestScoreGUI;
	public Puntuacion puntuacion;
	
	public float Width;
	public float Height;
	public string CourrentLvl;
	private string SelectedLanguage;
	private string GameOverText;
	private string TotalScore;
	private string BestScore;
	private int bestScore;
	private int Score;

	// Use this for initialization
	void Start () {
		
		// Start needs the EstadoJuegoHM singleton to exist. Languages other than "English" and
		// "Spanish" leave the label texts null.
		SelectedLanguage = EstadoJuegoHM.estadoJuegoHM.selectedLanguage;
		CourrentLvl = Application.loadedLevelName;
		
		// Virtual resolution that OnGUI scales to the screen.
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
	// Update is called once per frame
	void Update () {

	}

	void OnEnable () {
		// Captured on enable. The best value comes from maxScoreJump rather than the total score
		// used by GameOver.
		Score = puntuacion.score;
		bestScore = EstadoJuegoHM.estadoJuegoHM.maxScoreJump;
	}
	
	void OnGUI (){

		// Maps the 960x540 layout onto the screen; for example, a 1280x720 screen scales both axes
		// by about 1.33.
		GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity,
		                            new Vector3 (Screen.width / Width, Screen.height / Height, 1));

		
		
		if (GameOverGUI) {
			GUI.skin = GameOverGUI;
			GUI.Label(new Rect(70, 50, 800, 120), GameOverText);
		}
		
		if (TotalScoreGUI) {
			GUI.skin = TotalScoreGUI;
			GUI.Label(new Rect(120, 190, 700, 120), TotalScore + ": " + Score);
		}
		
		if (BestScoreGUI) {
			GUI.skin = BestScoreGUI;
			GUI.Label(new Rect(120, 310, 700, 120), BestScore + ": " + bestScore);
		}

		if (GameOverGUI) {
			GUI.skin = GameOverGUI;
			
			if(GUI.Button(new Rect(100, 440, 270, 35), "Reintentar")) {

				// The scene name was captured in Start, so retry reloads the jump level.
				Application.LoadLevel(CourrentLvl);
			}
			
			if(GUI.Button(new Rect(570, 440, 270, 35), "Menu")) {
				Application.LoadLevel("MainScene");
				
			}
		}
	}
}
