using UnityEngine;

/// <summary>
/// Player for jump levels. It uses keyboard and mouse in the editor and on desktop, and tilt and
/// touches elsewhere. Input is read only after the start animation and before the win screen.
/// </summary>
public class CharacterControlerJump : MonoBehaviour {

	public Transform ComprobadorSuelo;
	public LayerMask mascaraSuelo;
	public Rigidbody2D piedrita;
	public Transform mano;
	// amimator
	private Animator animator;
	private bool startAnimation = false;
	private bool winAnimation = false;
	/// <summary>
	/// Set only when the start animation ends. Until "AnimacionInicio" arrives, Update reads no
	/// input at all.
	/// </summary>
	private bool StartAnimationShown = false;
	private bool winScreenShown = false;

	// Variables de la velocidad depende del dispositivo
	private DeviceType courrentDeviceType;

	//posición inicial de la mano
	private Vector3 ManoPosition;
	//Variable de la fuerza del salto
	public float fuerzaSalto = 16f;
	//Variable para el la velocidad de caminado del personaje
	public float velocidad = 18f;
	//Variable que almacena nuestra dirección y el valor de la velocidad 
	public Vector3 dir = Vector3.zero;
	//Variable para el la duracion del punto del suelo del personaje
	private float comprobadorRadio = 0.15f;
	//Comprobador de que el personaje está tocando el suelo
	private bool Grounded = true;
	//Nos detecta la ultima posición hacia donde se esta moviendo el personaje
	private string LastPosition = "Forward";
	
	/// <summary>
	/// Allows one stone per two-finger touch. Any touch ending sets it back to true.
	/// </summary>
	private bool LaunchStone = true;

	//Asigan a las variables de animacion
	void Awake () {
		animator = GetComponent<Animator>();
		
		// Velocidades según el dispositivo
		if(Application.isEditor){
			courrentDeviceType = DeviceType.Desktop;
		}else{
			// Outside the editor the shared game state must already exist when Awake runs.
			courrentDeviceType = EstadoJuegoHM.estadoJuegoHM.CourrentDeviceType;
		}
	}
	// Registra los metodos AnimacionInicio, PlayerWIN y WinScreenShown
	// para que se ejecuten al recibir la broadcast correspondiente
	void Start () {
		NotificationCenter.DefaultCenter().AddObserver(this, "AnimacionInicio");
		NotificationCenter.DefaultCenter().AddObserver(this, "PlayerWIN");
		NotificationCenter.DefaultCenter().AddObserver(this, "WinScreenShown");
	}
	// los metodos AnimacionInicio y PlayerWIN ejecutan la animacion del personaje
	void AnimacionInicio(Notification notificacion){
		// dejamos disponible la animacion del personaje de correr por 0.6 segundos
		startAnimation = true; 
		// asigna el valor a la animacion
		animator.SetBool("StartAnimarion", startAnimation);
		// invocamos parar la animacion despues de 0.6 segundos
		Invoke ("StopStartAnimation", 0.6f);
	}
	/// <summary>
	/// The win pose lasts 0.6 seconds. Input is locked later by "WinScreenShown", not here.
	/// </summary>
	void PlayerWIN(Notification notificacion){
		winAnimation = true;
		animator.SetBool("WinAnimation", winAnimation);
		Invoke ("StopWinAnimation", 0.6f);
	}
	// medtodo encargado de parar la animacion luego de los 0.6 segundos 
	void StopStartAnimation(){
		startAnimation = false;
		animator.SetBool("StartAnimarion", startAnimation);
		StartAnimationShown = true;
	}
	// medtodo encargado de parar la animacion de ganar por el personaje
	void StopWinAnimation(){
		winAnimation = false;
		animator.SetBool("WinAnimation", winAnimation);
	}
	// metodo encargado de detener el personaje y las fisicas
	// cuando el personaje gana el nivel
	void WinScreenShown (Notification notificacion){
		// Stops input in Update and posts "Pausar" so time stops too.
		winScreenShown = true;
		NotificationCenter.DefaultCenter().PostNotification(this, "Pausar");
	}
	// movimiento del personaje dependiendo de la plataforma
	void FixedUpdate () {
		// movimiento del personaje dependiendo de la plataforma
		if (Application.isEditor || courrentDeviceType == DeviceType.Desktop){
			// usa el valor de la velocidad en x
			animator.SetFloat("VelX", GetComponent<Rigidbody2D>().velocity.x);
		}else
			// usa el valor resultante de inclinar el dispositivo
			if (dir.x >= 0.001f || dir.x <= -0.001f) {
				// multiplica el valor de la inclinación por el valor relenteador de la animación
				animator.SetFloat("VelX", dir.x*35f);
				// si no hay mucha inclinación entonces va a a usar la animacion de stop
				} else{
					// Inside the ±0.001 dead zone VelX is 0. Outside it, VelX is dir.x times 35;
					// for example, dir.x 0.0083 gives about 0.29.
					animator.SetFloat("VelX", dir.x*0f);				
				}				
		
		//dar un comprobador de contacto con suelo, asignado por medio 
		//de un OverlapCircle el cual tiene adentro el objeto: comprobadorSuelo, 
		//que esta ubicado a la altura de las patas del personaje
		Grounded = Physics2D.OverlapCircle (ComprobadorSuelo.position, comprobadorRadio, mascaraSuelo);
		//creando un valor booleano que indique a la animacion el estado de 
		//contacto del personaje con el suelo cuando salta y evitar que repita tanto animacion
		animator.SetBool("IsGrounded", Grounded);
		//variable del vector que contiene la posición de la mano del personaje
		// se actualiza con el movimiento del personaje
		ManoPosition = mano.position;
	}


	// Update is called once per frame
	void Update () {
		// se pregunta si la animacion de inicio ha terminado 
		// y que la pantalla win no se haya mostrado aun
		if (StartAnimationShown && !winScreenShown){
		// bloque que pregunta cuando los comandos del desktop estan habilitados
		if (Application.isEditor || courrentDeviceType == DeviceType.Desktop){
		// mover el personaje a la izquierda con la letra "A" en teclado
		if (Input.GetKey(KeyCode.A) || Input.GetKey(KeyCode.LeftArrow)){
			// hace que caminde a la izquierda asignandole la velocidad del personaje en X negativa
			GetComponent<Rigidbody2D>().velocity = new Vector2 (-velocidad/4, GetComponent<Rigidbody2D>().velocity.y);
			// guarda la última dirección que hace el personaje
			LastPosition = "Back";
			}
		// The checks run in the order A, A released, D, D released, so the later one wins within a
		// frame. Holding both keys moves right at velocidad/4, e.g. 18 gives 4.5 units per second.
		if (Input.GetKeyUp(KeyCode.A) || Input.GetKeyUp(KeyCode.LeftArrow)){
			GetComponent<Rigidbody2D>().velocity = new Vector2 (0, GetComponent<Rigidbody2D>().velocity.y);
			}
		// mover el personaje a la derecha con la letra "D" en teclado
		if (Input.GetKey(KeyCode.D) || Input.GetKey(KeyCode.RightArrow)){
			// hace que caminde a la derecha asignandole la velocidad del personaje en X positiva
			GetComponent<Rigidbody2D>().velocity = new Vector2 (velocidad/4, GetComponent<Rigidbody2D>().velocity.y); 
			// guarda la última dirección que hace el personaje
			LastPosition = "Forward";
			}
		// al soltar la tecla el personaje se detiene en x
		if (Input.GetKeyUp(KeyCode.D) || Input.GetKeyUp(KeyCode.RightArrow)){
		GetComponent<Rigidbody2D>().velocity = new Vector2 (0, GetComponent<Rigidbody2D>().velocity.y);
			}	
		// Left click or Space jumps, only while grounded. The right button throws a stone.
		if( Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.Space)){
			if (Grounded){
				// hacemos que el personaje salte con esta velocidad por el eje y
				GetComponent<Rigidbody2D>().velocity = new Vector2 (GetComponent<Rigidbody2D>().velocity.x, fuerzaSalto);
				// Animación y Sonido
				NotificationCenter.DefaultCenter().PostNotification(this, "PersonajeSalta");
				// Cleared at once so a second press before the next physics step can't jump again.
				// FixedUpdate then reads it again from the overlap circle.
				Grounded = false;
				// Needs an AudioSource on this object.
				audio.Play();
				}	
			}	
			// comando para lanzar la piedra para tablet o pc
				if (Input.GetMouseButtonDown(1)){
				// Rigidbody de piedrita
				Rigidbody2D newPiedrita = Instantiate(piedrita, ManoPosition, Quaternion.identity) as Rigidbody2D;
				// Lanza la piedra dependiendo de la última posición del personaje
				if (LastPosition == "Forward"){
					// Throw force is 270 sideways and 150 up, mirrored by LastPosition. The stone
					// spawns at the hand position saved in the last FixedUpdate.
					newPiedrita.AddForce(
						new Vector2(270,150));
					}
				if (LastPosition == "Back"){
					newPiedrita.AddForce(
						new Vector2(-270,150));
					}
				}	
			}else{
				// lee el valor del acelerometro
				// y se lo pasa a "dir" según el eje x
			dir.x = Input.acceleration.x;
			// darle un "suavizado" al movimiento dependiendo del tiempo
			dir *= Time.deltaTime;
			// comprobar que cuando no se use no se necesita el valor del acelerometro en tablet
			if (dir.x >= 0.001f || dir.x <= -0.001f) {
			// captura los parametros configurados en Dir y se lo pasa al transform
			transform.Translate (dir*velocidad);
				// si la posicion en x es menor que 0.001f , entonces el ultimo movimiento fue hacia atras
				if (dir.x <= -0.001f){
				// dir.x is tilt times frame time. For example, tilt -0.5 at 60 fps gives about
				// -0.0083, a step of -0.15 units at velocidad 18, and counts as backward.
				LastPosition = "Back";
			}	// si la posicion en x es mayor que 0.001f , entonces el ultimo movimiento fue hacia adelante
			if (dir.x >= 0.001f){
					LastPosition = "Forward";
				}
			}
			if (dir.x <= 0.001f || dir.x >= -0.001f) {
			// captura los parametros configurados en Dir y se lo pasa al transform
			transform.Translate (dir*0f);
			} 
			if (dir.sqrMagnitude > 1)
				dir.Normalize ();
			// comandos para la tablet
				// asignando cantidades de toques 
			foreach(Touch touch in Input.touches){
				// asignando cantidades de toques en el dispositivo y con un solo dedo se ejecuta
				// el movimiento, se comprueba la fase del comando touch
				// cuando toques la pantalla doblemente con un solo dedo el personaje y 
				// se encuentre tocando el suelo pueda saltar
				if (Input.touchCount == 1 && touch.tapCount == 2 && touch.phase == TouchPhase.Began && Grounded){
				// Touch jumps use fuerzaSalto + 1, e.g. 17 instead of 16. They need exactly one
				// finger on a double tap.
				GetComponent<Rigidbody2D>().velocity = new Vector2 (GetComponent<Rigidbody2D>().velocity.x, fuerzaSalto + 1);
					// Animación y Sonido
					NotificationCenter.DefaultCenter().PostNotification(this, "PersonajeSalta");
					Grounded = false;
					audio.Play();
				}
				// comando para usar la piedra atada a "touch.phase == TouchPhase.Began" 
				// asignamos dos toques "Input.touchCount == 2" y preguntamos asociado a la  
				// import;ante inicializacion en true de "LaunchStone", para que lance una piedra 
				// y necesite que levantes un dedo para poder lanzar la siguiente
				if (Input.touchCount == 2 && touch.phase == TouchPhase.Began 
                                          && LaunchStone){
					// Rigidbody de piedrita
					Rigidbody2D newPiedrita = Instantiate(piedrita, ManoPosition, Quaternion.identity) as Rigidbody2D;
					// Lanza la piedra dependiendo de la última posición del personaje
					if (LastPosition == "Forward"){
						// Same force and mirroring as the desktop throw.
						newPiedrita.AddForce(
							new Vector2(270,150));
					}
					if (LastPosition == "Back"){
						newPiedrita.AddForce(
							new Vector2(-270,150));
					}
					// enviamos a "LaunchStone" a false, para que levantes el dedo y poder 
					// tocar de nuevo y lanzar una roca
					LaunchStone = false;
				}
				// preguntamos la fase donde el predeterinado "touch.phase == TouchPhase.Ended" 
			    // o Dedo Levantado y ponemos en true LaunchStone para que pueda lanzar 
				//la siguiente piedra
				if (touch.phase == TouchPhase.Ended){
					// Any touch that ends re-enables throwing, not only the finger that threw.
					LaunchStone = true;
					}	
			}
		}
	}
	   
	} // fin del update
} // fin del script
