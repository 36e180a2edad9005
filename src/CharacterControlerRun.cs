using UnityEngine;

/// <summary>
/// Player for the run level and the main scene. It stands still until the first left click or
/// Space (or the "MainScene" notification), then runs at velocidad and jumps from the ground.
/// </summary>
public class CharacterControlerRun : MonoBehaviour {

	public Transform ComprobadorSuelo;
	public LayerMask mascaraSuelo;
	// amimator
	private Animator animator;
	//Variable de la fuerza del salto
	public float fuerzaSalto = 8f;
	//Variable para la velocidad de carrera del personaje
	public float velocidad = 6f;
	//Variable para el la duracion del punto del suelo del personaje
	private float comprobadorRadio = 0.15f;
	//Comprobador de que el personaje está tocando el suelo
	private bool Grounded = true;
	//El personaje corre desde el primer clic, la barra espaciadora o la broadcast "MainScene"
	private bool corriendo = false;

	void Awake () {
		animator = GetComponent<Animator>();
	}
	// En la escena principal el personaje corre solo al recibir "MainScene"
	void Start () {
		NotificationCenter.DefaultCenter().AddObserver(this, "MainScene");
	}
	void MainScene (Notification notificacion){
		Correr();
	}
	// inicia la carrera una sola vez y avisa a ScrollRun y Generadorpiso
	void Correr (){
		if (!corriendo){
			corriendo = true;
			NotificationCenter.DefaultCenter().PostNotification(this, "PersonajeCorre");
		}
	}
	void FixedUpdate () {
		if (corriendo){
			// mantiene la velocidad de carrera en x
			GetComponent<Rigidbody2D>().velocity = new Vector2 (velocidad, GetComponent<Rigidbody2D>().velocity.y);
		}
		animator.SetFloat("VelX", GetComponent<Rigidbody2D>().velocity.x);
		//comprobador de contacto con el suelo por medio de un OverlapCircle, como en CharacterControlerJump
		Grounded = Physics2D.OverlapCircle (ComprobadorSuelo.position, comprobadorRadio, mascaraSuelo);
		animator.SetBool("IsGrounded", Grounded);
	}
	// En el teléfono un toque llega como clic izquierdo
	void Update () {
		if (Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.Space)){
			if (!corriendo){
				Correr();
			}else if (Grounded){
				// salta con esta velocidad por el eje y
				GetComponent<Rigidbody2D>().velocity = new Vector2 (GetComponent<Rigidbody2D>().velocity.x, fuerzaSalto);
				Grounded = false;
			}
		}
	}
}
