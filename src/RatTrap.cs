/*
 * Swaps this trap for its sprung version when touched: a Piedrita-tagged collider is destroyed
 * along with it, while the player posts the death notification, hides Personaje and stops the main
 * camera's audio.
 */
using UnityEngine;

public class RatTrap : MonoBehaviour {
	public GameObject ratTrapOff;
	
	void OnTriggerEnter2D(Collider2D other){

		if (other.collider2D.tag == "Piedrita") {
			Destroy(gameObject);
			Destroy(other.gameObject);
			Instantiate(ratTrapOff, this.transform.position, Quaternion.identity);	
		} 
		
		if (other.collider2D.tag == "Player") { 
			Destroy(gameObject);
			Instantiate(ratTrapOff, this.transform.position, Quaternion.identity);	
			// The float payload is the delay before ActivarGameOver shows the game-over camera.
			NotificationCenter.DefaultCenter().PostNotification(this, "PersonajeHaMuerto", 0.3f);
			GameObject personaje= GameObject.Find("Personaje");
			personaje.SetActive(false);
			Camera.main.audio.Stop();
		}
	}
}
