using UnityEngine;

public class ActivarGameOver : MonoBehaviour {

	public GameObject camaraGameOver;

	void Start () {
		// Listens for "PersonajeHaMuerto". The game-over camera turns on only after the delay sent
		// with it.
		NotificationCenter.DefaultCenter().AddObserver(this, "PersonajeHaMuerto");
	}

	//Metodo que nos activa la pantalla de GameOver
	void CameraSetActive(){
		camaraGameOver.SetActive(true);
	}

	// Metodo que se ejecuta al recibir la brodcast "PersonajeHaMuerto"
	// este mensaje trae un dato que es el delay que queremos darle
	// a la pantalla de GameOver
	void PersonajeHaMuerto(Notification notificacion){
		// The data must be a boxed float; any other boxed type makes this unboxing cast throw.
		float delay = (float)notificacion.data; 
		// La función Invoke es de monobehaviour y nos permite 
		// llamar a otra función, en este caso "CameraSetActive"
		// despues de X cantidad de segundos
		// Estos parametros se los enviamos en la variable delay
		Invoke ("CameraSetActive", delay);
	}
}
