/*
 * Destroys anything that enters its trigger. When the player enters, it also plays a sound, posts
 * the death notice, hides the character and stops the camera's music.
 */
using UnityEngine;

public class Destructor : MonoBehaviour {

	void OnTriggerEnter2D(Collider2D other) {
		if (other.tag == "Player") {
			audio.Play();
			// EstadoJuegoHM, Generadorpiso and MusicSistem register for this notification name.
			NotificationCenter.DefaultCenter().
					PostNotification(this, "PersonajeHaMuerto", 0f);
			GameObject personaje = GameObject.Find("Personaje");
			personaje.SetActive(false);
			Camera.main.audio.Stop();
		}
		Destroy(other.gameObject);
	}
}
