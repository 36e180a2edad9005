/*
 * Pauses and resumes the game by setting Time.timeScale to 0 on Pausar and back to 1 on Continuar,
 * registering both observers in Awake.
 */
using UnityEngine;

public class TimeControler : MonoBehaviour {
	
	// Use this for initialization
	void Awake () {
		NotificationCenter.DefaultCenter().AddObserver(this, "Pausar");
		NotificationCenter.DefaultCenter().AddObserver(this, "Continuar");
	}
	
	void Pausar (Notification notificacion) {
		Time.timeScale = 0f;
	}
	void Continuar (Notification notificacion) {
		Time.timeScale = 1f;
	}
}
