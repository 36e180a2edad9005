/*
 * Main menu drawn with IMGUI from state held in EstadoJuegoHM. While a profile is required, it
 * shows only a name field and a create button. Otherwise, a set of show flags controls which
 * panels are visible: each button toggles its own children and clears unrelated ones. The panels
 * lead to the story map, the run and jump levels (or an ad that grants lives), language switching
 * and profile deletion. Every change to lives, language or profile is saved through the singleton
 * right away.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class LanguageSwitcherMenu : MonoBehaviour {

	/// <summary>
	/// Text typed into the profile field; the TextField call caps it at 8 characters.
	/// </summary>
	public string name;
	public string player;
	
	public	GUISkin PlayerGUI;
	public	GUISkin GameModeGUI;
	public	GUISkin HistoryModeGUI;
	public	GUISkin MarathonGUI;
	public	GUISkin RunJumpGUI;
	public	GUISkin OptionsGUI;
	public	GUISkin LanguagesGUI;
	public	GUISkin ENESGUI;
	public	GUISkin DeleteProfileGUI;
	public	GUISkin WarningGUI;

	private	float Width = 960;
	private	float Height = 540;
	private	int Lives;
	private float TimeLeft;
	
	private	string CreateProfile;
	private	string GameMode;
	private	string History;
	private	string Marathon;
	private	string Run;	
	private	string Jump;
	private	string Options;
	private	string Languages;
	private	string SelectedLanguage;
	private	string DeleteProfile;
	private	string Warning;
	private	string WarningText;
	private	string Yes;
	private	string No;	
	
	/// <summary>
	/// Copied from EstadoJuegoHM in FixedUpdate, so OnGUI can be one physics step behind a change.
	/// </summary>
	private	bool playerProfileIsRequired;
	/// <summary>
	/// Panel visibility flags; a button is drawn only while its flag is set.
	/// </summary>
	private bool showGameMode;
	private bool showOptionsButon;
	private bool showHistory;
	private bool showMarathon;
	private bool showRun;
	private bool showJump;	
	private bool showOptions;
	private bool showLanguages;
	private bool showWarningNote;
	
	void Awake() {
		
	}


	void Start () {


		// Start reads the singleton, so EstadoJuegoHM must already have woken.
		SelectedLanguage = EstadoJuegoHM.estadoJuegoHM.selectedLanguage;
		OnLoadNewLanguage();


	}	
		
	void FixedUpdate () {
		
		playerProfileIsRequired = EstadoJuegoHM.estadoJuegoHM.PlayerProfileIsRequired;
		TimeLeft = EstadoJuegoHM.estadoJuegoHM.timeLeft;

		if (Advertisement.isShowing){
			// While an ad is showing, lives are set to exactly 5 on every physics step.
			EstadoJuegoHM.estadoJuegoHM.lives = 5;
		}
			   			
	}

	/// <summary>
	/// Pulls the profile and language from the singleton and rebuilds every label. A language other
	/// than "English" or "Spanish" keeps the previous texts, which are null at startup.
	/// </summary>
	void OnLoadNewLanguage() {

		player = EstadoJuegoHM.estadoJuegoHM.playerProfile;
		SelectedLanguage = EstadoJuegoHM.estadoJuegoHM.selectedLanguage;
		if (SelectedLanguage == "English"){
			
			CreateProfile = "Create Profile";
			GameMode = "Game Mode";
			History = "History";
			Marathon = "Marathon";
			Run = "Run";
			Jump = "Jump";
			Options = "Options";
			Languages = "Languages";
			DeleteProfile = "Delete Profile";
			Warning = "Warning";
			WarningText = "This will erase all data from your profile, including the points awarded for each level, your best score and achievements you've gotten.";
			Yes = "Yes";
			No = "No";
		}
		
		if (SelectedLanguage == "Spanish"){
			CreateProfile = "Crear Perfil";
			GameMode = "Modalidad";
			History = "Historia";
			Marathon = "Maraton";
			Run = "Correr";
			Jump = "Saltar";
			Options = "Opciones";
			Languages = "Idiomas";
			DeleteProfile = "Borrar Perfil";
			Warning = "Advertencia";
			WarningText = "Esto borrara todos los datos de tu perfil, incluidos los puntos conseguidos en cada nivel, tu mejor puntuacion y logros que hayas conseguido.";
			Yes = "Si";
			No = "No";			
		}
		
	}
	
	void OnGUI (){
		
		// Same 960x540 virtual layout as the game over screens.
		GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity,
		                            new Vector3 (Screen.width / Width, Screen.height / Height, 1));


		// Guardar then Cargar stores the typed name and recomputes the flag, which FixedUpdate
		// then picks up. Typing "User" keeps the creation screen.
		if (playerProfileIsRequired && PlayerGUI) {

			GUI.skin = PlayerGUI;

			name = GUI.TextField(new Rect(355, 270, 250, 35), name, 8);	

			if(GUI.Button(new Rect(280, 350, 400, 35), CreateProfile)) {
				EstadoJuegoHM.estadoJuegoHM.playerProfile = name;
				EstadoJuegoHM.estadoJuegoHM.Guardar();
				EstadoJuegoHM.estadoJuegoHM.Cargar();
			}
		}

		if (!playerProfileIsRequired) {
			
			if (PlayerGUI) {
				
				GUI.skin = PlayerGUI;
				player = EstadoJuegoHM.estadoJuegoHM.playerProfile;
				// Toggles the game mode and options entries together and closes every panel below
				// them.
				if(GUI.Button(new Rect(40, 205, 250, 35), player)) {
					showGameMode = !showGameMode;
					showOptionsButon = !showOptionsButon;
					showLanguages = false;
					showHistory = false;
					showMarathon = false;
					showRun = false;
					showJump = false;
					showOptions = false;
					showWarningNote = false;
				}
			}
			
			Lives = EstadoJuegoHM.estadoJuegoHM.lives;
			if (Lives > 0){
				// With lives left, the box shows the count. With none left, it shows the countdown
				// truncated to whole seconds, so 42.7 shows 42.
				GUI.Box(new Rect(40, 255, 250, 35), "Lives " + Lives);

			}else { // Lives <= 0

				GUI.Box(new Rect(40, 255, 250, 35), "Time to NextLive " + (int)TimeLeft);
			}

			
			if(GameModeGUI) {

				GUI.skin = GameModeGUI;
				// The flag is checked first, so a hidden button is neither drawn nor clickable.
				if(showGameMode && GUI.Button(new Rect(40, 325, 260, 35), GameMode)) {
					showHistory = !showHistory;
					showMarathon = !showMarathon;
					showRun = false;
					showJump = false;
					showOptions = false;
					showLanguages = false;
					showWarningNote = false;
					
				}
			}
			
			if (HistoryModeGUI) {
				
				GUI.skin = HistoryModeGUI;
				if (showHistory && GUI.Button(new Rect(370, 265, 220, 35), History)) {
					
					Application.LoadLevel("Map1");
					
				}
			}
			
			if(MarathonGUI) {
				
				GUI.skin = MarathonGUI;
				if(showMarathon && GUI.Button(new Rect(370, 385, 240, 35), Marathon)) {
					showRun = !showRun;
					showJump = !showJump;
					showOptions = false;
					showLanguages = false;
					
				}
			}
			
			if(RunJumpGUI) {
				
				GUI.skin = RunJumpGUI;
				if(showRun) {

					// Lives decides what fills the Run slot: a scene load while lives remain,
					// otherwise an ad button.
					if (Lives > 0){
						if(GUI.Button(new Rect(640, 205, 180, 35), Run)) {
							
							Application.LoadLevel("InfiniteRunLvl");
							
						}
					} else { //Lives <= 0 
						if(GUI.Button(new Rect(640, 205, 280, 35), Advertisement.isReady() ? "Show Ad" : "Waiting...")) {
							
							Advertisement.Show(null, new ShowOptions {
								pause = true,
								resultCallback = result => {
									
									
								}
							});
							// Five lives are added and saved at click time, whatever the ad
							// result; the empty callback changes nothing.
							EstadoJuegoHM.estadoJuegoHM.lives = EstadoJuegoHM.estadoJuegoHM.lives + 5;
							EstadoJuegoHM.estadoJuegoHM.Guardar();
						}
					}					
					
				}
			}
			
			if (RunJumpGUI) {
				
				GUI.skin = RunJumpGUI;
				// Sin vidas el lugar de Run ya ofrece el anuncio.
				if(showJump && Lives > 0 && GUI.Button(new Rect(640, 325, 180, 35), Jump)) {
					
					Application.LoadLevel("InfiniteJumpLvl");
				}
			}

			if(OptionsGUI) {
				
				GUI.skin = OptionsGUI;
				// Options closes the game mode panels. The profile button must leave
				// showOptionsButon set for this entry to appear.
				if(showOptionsButon && GUI.Button(new Rect(40, 445, 220, 35), Options)) {
				
					showOptions = !showOptions;
					showLanguages = false;
					showHistory = false;
					showMarathon = false;
					showRun = false;
					showJump = false;	
					showWarningNote = false;
				}
			}
			
			
			if(LanguagesGUI) {
				
				GUI.skin = LanguagesGUI;
				if(showOptions && GUI.Button(new Rect(370, 265, 260, 35), Languages)) {
					
					showLanguages = !showLanguages;
					showWarningNote = false;
				}
			}
			
			if(DeleteProfileGUI) {
				
				GUI.skin = DeleteProfileGUI;
				// Delete and languages exclude each other: opening either one hides the other.
				if(showOptions && GUI.Button(new Rect(370, 385, 240, 65), DeleteProfile)) {
					
					showLanguages = false;
					showWarningNote = !showWarningNote;
				}
			}
			
			if(showWarningNote && WarningGUI) {
				
				GUI.skin = WarningGUI;
				GUI.Box(new Rect(600, 205, 340, 280), Warning);
				GUI.Label(new Rect(645, 260, 270, 200), WarningText);
				
				
				if(GUI.Button(new Rect(645, 425, 100, 35), Yes)) {
					// Borrar resets the profile to "User" and reloads it, so the next FixedUpdate
					// brings back the profile creation screen. All panels are closed before that
					// happens.
					EstadoJuegoHM.estadoJuegoHM.Borrar();
					showGameMode = false;
					showOptionsButon = false;
					showLanguages = false;
					showHistory = false;
					showMarathon = false;
					showRun = false;
					showJump = false;	
					showOptions = false;
					showWarningNote = false;
					
					EstadoJuegoHM.estadoJuegoHM.Cargar();
					
				}
				
				if(GUI.Button(new Rect(800, 425, 100, 35), No)) {
					
					showWarningNote = false;
				}
				
			}
			
			if(ENESGUI) {
				
				GUI.skin = ENESGUI;
				if(showLanguages) {
					
					if(GUI.Button(new Rect(630, 205, 80, 40), "En")) {
						
						// The language is saved immediately and the labels are rebuilt in the same
						// click.
						EstadoJuegoHM.estadoJuegoHM.selectedLanguage = "English";
						EstadoJuegoHM.estadoJuegoHM.Guardar();
						OnLoadNewLanguage();
					}
					if(GUI.Button(new Rect(630, 325, 80, 40), "Es")) {
						
						EstadoJuegoHM.estadoJuegoHM.selectedLanguage = "Spanish";
						EstadoJuegoHM.estadoJuegoHM.Guardar();
						OnLoadNewLanguage();
					}
				}
			}
		}
	}
}
