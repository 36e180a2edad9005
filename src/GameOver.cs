/*
 * Game over screen for a story level. When enabled it captures the level score and the saved best
 * total, and OnGUI draws both with localized labels. Its buttons reload the current scene or open
 * MainScene.
 */
using UnityEngine;

public class GameOver : MonoBehaviour {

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

		// Read once at Start, which needs the EstadoJuegoHM singleton to exist. Only "English" and
		// "Spanish" set the texts; any other value leaves them null.
		SelectedLanguage = EstadoJuegoHM.estadoJuegoHM.selectedLanguage;
		CourrentLvl = Application.loadedLevelName;

		// Virtual resolution the layout is drawn in.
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
		// The values are captured when the object is enabled, so the score shown is the one at
		// that moment.
		Score = puntuacion.score;
		bestScore = EstadoJuegoHM.estadoJuegoHM.puntuacionMaximaTotal;
	}

	void OnGUI (){

		// Scales the 960x540 layout to the real screen; a 1920x1080 screen gives a factor of 2 on
		// both axes.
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

				// Reloads the scene name captured at Start, which restarts this level from
				// scratch.
				Application.LoadLevel(CourrentLvl);
			}

			if(GUI.Button(new Rect(570, 440, 270, 35), "Menu")) {

				Application.LoadLevel("MainScene");
				
			}
		}

	}

}
