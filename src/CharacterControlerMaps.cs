using UnityEngine;

/// <summary>
/// Level map. It scrolls the view, shows lives, and opens a level panel when "LvlSelected" arrives.
/// Play loads the level only while lives are above 0.
/// </summary>
public class CharacterControlerMaps : MonoBehaviour {

	//localizar al personaje dentro de la variable player
	public Transform Player;
	
	public GUISkin LvlSelectorGUI;
	public GUISkin CloseWindowsGUI;
	public float AllowedY = 7.8f;
    
	private DeviceType courrentDeviceType;
	
	
	private bool MovePlayerWithTouch = false;
	private bool MoveCameraWithTouch = false;
	private bool MovePlayerWithMouse = false;
	private bool MoveCameraWithKey = false;
	
	private bool LvlWasSelected = false;
	private int SelectedLvl;
	private int Lives;
	
	private Vector3 touchPosition;
	private Vector3 ClicPosition;

	private float PositionX;
	private float PositionY;
	private float speed = 0.9f;
	
	
	private float Width = 960f;
	private float Height = 540f;


	// Use this for initialization
	void Start () {

		NotificationCenter.DefaultCenter().AddObserver(this, "LvlSelected");
		// tipo de dispositivo guardado por EstadoJuegoHM, como en CharacterControlerJump
		courrentDeviceType = EstadoJuegoHM.estadoJuegoHM.CourrentDeviceType;

		//==============================Guardar la posicion de inicio======================
		PositionX = Player.position.x;
		PositionY = Player.position.y;
	}
	
void LvlSelected(Notification notificacion){
		// The data must be a boxed int. It is later passed to Application.LoadLevel as a scene
		// index.
		SelectedLvl = (int)notificacion.data;
		LvlWasSelected=true;
	}

	
	void FixedUpdate () {
	
    // Refreshed every physics step from the shared game state so the lives box shows the latest
    // value.
    Lives = EstadoJuegoHM.estadoJuegoHM.lives;
	//---------------------------------------mover la cámara de lado a lado--------------------------------------
		if (Camera.main.transform.position.y < AllowedY){
			// Both checks run each step. Between -AllowedY and AllowedY the two moves cancel out.
			// Above AllowedY only the downward move applies, and below -AllowedY only the upward
			// one, pulling the camera back.
			Camera.main.transform.Translate (
				0, 7.8f * Time.deltaTime, 0f, Space.Self);
			}
		if (Camera.main.transform.position.y > -AllowedY){
			Camera.main.transform.Translate (
				0, -7.8f * Time.deltaTime,0f, Space.Self);
			}
//-------------------------------------------------------------------------

	//------------------------------------comando para mover la cámara en pc o tablet------------------------
	if (Application.isEditor || courrentDeviceType == DeviceType.Desktop){
		// Comandos para Desktop
		if(Input.GetAxis("Vertical") != 0f){
					MovePlayerWithMouse = false;	
					MoveCameraWithKey = true;
			  		if(MoveCameraWithKey){
				// At full axis the keyboard scroll is 0.9 × 6 = 5.4 units per second.
				Camera.main.transform.Translate(0f, Input.GetAxis("Vertical")*Time.deltaTime*(speed*6f), 0f, Space.Self);
			  		}
			  	}
   	
   		//---------------------------------comando para mover el personaje en pc o tablet------------------------
   		if(Input.GetMouseButton(0)){
					MovePlayerWithMouse = true;	
					MoveCameraWithKey = false;	
		}
		if(MovePlayerWithMouse){
		}
	}
	else{//comando para mover la cámara en tablet o dispositivo
			foreach(Touch touch in Input.touches){
					if (Input.touchCount == 1){
						touchPosition = Input.GetTouch (0).deltaPosition;
				// Posicion de la cámara en Tablet
				// Verificar que el movimiento solo sea posible a un dedo y no a varios
				// que sea solamene un toque
				if (touch.tapCount > 0 && touch.tapCount < 2){ 
					// fase estável donde dejas el dedo en el fondo de la pantalla
					if (touch.phase == TouchPhase.Stationary){
					}
					//se mueve el dedo por la pantalla
					if (touch.phase == TouchPhase.Moved){
						// A single-finger drag with tapCount 1 switches to camera mode. Lifting
						// the finger clears both modes.
						MovePlayerWithTouch = false;
						MoveCameraWithTouch = true;
						}
					}
					//dedo levantado de la pantalla
				if (touch.phase == TouchPhase.Ended){
					MovePlayerWithTouch = false;
					MoveCameraWithTouch = false;
		  			}
					//movimiento del personaje en tablet
				if(MovePlayerWithTouch){	
				transform.Translate (touchPosition.x * Time.deltaTime * speed, touchPosition.y * Time.deltaTime * speed, 0f, Space.Self);
					}
					//movimiento de la cámara en tablet
				if(MoveCameraWithTouch){
				// The camera moves against the finger's vertical delta, so the map follows the
				// drag.
				Camera.main.transform.Translate (0f, -1 * touchPosition.y * Time.deltaTime * speed, 0f, Space.Self);
					}	
				}
			}
		}
	}
  void OnGUI(){
	// Laid out on a 960x540 canvas scaled to the screen.
	GUI.matrix = Matrix4x4.TRS(Vector3.zero,Quaternion.identity, new Vector3(Screen.width/Width, Screen.height/Height,1)); 
	GUI.Box(new Rect(5,8,100,70), "Lives " + Lives );
	if(LvlWasSelected){
		
		if(LvlSelectorGUI){
			GUI.skin = LvlSelectorGUI;
			GUI.Box(new Rect(230,0,500,500), "Lvl " + SelectedLvl);
			GUI.Label(new Rect(280,200,400,100), "Puntos Ganados " +  EstadoJuegoHM.estadoJuegoHM.puntuacionMaximaTotal);
			if(Lives > 0){
			if(GUI.Button(new Rect(330,400,300,70), "Jugar")){
			// SelectedLvl is used as the scene's build index.
			Application.LoadLevel(SelectedLvl);
			}
			}
			}
		if(CloseWindowsGUI){
			GUI.skin = CloseWindowsGUI;
			// The button has no text; its look comes entirely from CloseWindowsGUI.
			if(GUI.Button(new Rect(610,0,100,100),string.Empty)){
			LvlWasSelected=false;
			}
			}
	}
}
}
