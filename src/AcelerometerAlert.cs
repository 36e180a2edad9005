/*
 * Shows a full-screen warning before play, telling the player that the device's accelerometer will
 * be used. Start picks the language (Spanish in the editor, otherwise EstadoJuegoHM's choice),
 * fills the three texts and posts "Pausar" so the game waits. OnGUI draws the warning on a virtual
 * 960x540 layout, flipped to 540x960 in portrait. Pressing the button posts "Continuar", hides the
 * alert and posts "AnimacionInicio".
 */
using UnityEngine;

public class AcelerometerAlert : MonoBehaviour {

	public GUISkin AcelerometerAlertGUI;
	public GUISkin TabletGUI;
	/// <summary>
	/// Read once in Start, so a later rotation is not followed; any orientation other than
	/// LandscapeLeft or Portrait draws nothing.
	/// </summary>
	private ScreenOrientation orientation;
	private float Width = 960f;
	private float Height = 540f;
	private string Warning;
	private string WarningText;
	private string Ready;
	private string SelectedLanguage = "English";
	private bool showBeaganAlert = true;

	void Start () {
		/* ************ GUI *************************** */
		orientation = Screen.orientation;
		// seleccionar el idioma para el editor y el
		// intenta hacerlo con la variable del escenario anterior
		if (Application.isEditor){
			SelectedLanguage = "Spanish";			
		}else{
			SelectedLanguage = EstadoJuegoHM.estadoJuegoHM.selectedLanguage;
		}
		// asignar las variables de texto según el idioma seleccionado
		if(SelectedLanguage == "English"){
			Warning = "Warning";
			WarningText = "You will use the accelerometer " +
				"of your device, make sure you have it in " +
				"this position.";
			Ready = "Ready";
		}
		if(SelectedLanguage == "Spanish"){
			Warning = "Advertencia";
			WarningText = "Usaras el Acelerómetro de tu dispositivo, " +
				"asegurate de tenerlo en esta posición.";
			Ready = "Listo";
		}
		// message que alerta a los scripts que contienen
		// la propiedad Time.timeScale
		// para que la pongan en 0, para que no inicie el juego
		NotificationCenter.DefaultCenter().PostNotification(this, "Pausar");
	}

	void OnGUI () {
		// Modo landscape
	    if (orientation == ScreenOrientation.LandscapeLeft) {
			// Scales the 960x540 layout to the real screen: on 1920x1080 both factors are 2, so
			// the 950-wide box spans 1900 pixels.
			GUI.matrix = Matrix4x4.TRS (
				Vector3.zero, Quaternion.identity, 
				new Vector3 (Screen.width / Width, Screen.height / Height, 1)); 
			if(AcelerometerAlertGUI){
			GUI.skin = AcelerometerAlertGUI;
				if(showBeaganAlert){					
					GUI.Box(new Rect(5,5,950,530), Warning);
					GUI.Label(
						new Rect(40,165,470,450), WarningText);
					if(TabletGUI){ 
					GUI.skin = TabletGUI;
					// The empty text means only the TabletGUI skin's box style is drawn.
					GUI.Box(new Rect(195,465,150,220) , string.Empty ); 
					}
					if(AcelerometerAlertGUI){
						GUI.skin = AcelerometerAlertGUI;
						if(GUI.Button(new Rect(580,440,300,75), Ready)){						
						// CharacterControlerJump answers "AnimacionInicio" by playing its start
						// animation, and only enables player input 0.6 seconds later.
						NotificationCenter.DefaultCenter().PostNotification(this, "Continuar");
					    showBeaganAlert = false;	
						NotificationCenter.DefaultCenter().PostNotification(this, "AnimacionInicio");
						}
					}
				}
			}
		}
		// Modo Portrait
	    if (orientation == ScreenOrientation.Portrait) {
			// Width and Height swap places here, so the portrait layout is 540 wide by 960 tall.
			GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, new Vector3 (Screen.width / Height, Screen.height / Width, 1)); 
			if(AcelerometerAlertGUI){
			GUI.skin = AcelerometerAlertGUI;
				if(showBeaganAlert){					
					GUI.Box(new Rect(5,5,530,950), Warning);
					GUI.Label(
						new Rect(40,155,470,450), WarningText);
					if(TabletGUI){ 
					GUI.skin = TabletGUI;
					GUI.Box(new Rect(195,475,150,220) , string.Empty ); 
					}
					if(AcelerometerAlertGUI){
						GUI.skin = AcelerometerAlertGUI;
						if(GUI.Button(new Rect(120,765,300,75), Ready)){						
						NotificationCenter.DefaultCenter().PostNotification(this, "Continuar");
					    showBeaganAlert = false;	
						NotificationCenter.DefaultCenter().PostNotification(this, "AnimacionInicio");
						}
					}
				}
			}
		}
	}
}
