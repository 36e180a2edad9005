/*
 * Posts PlayerWIN when a Player-tagged object collides with it, then destroys itself 0.1 seconds
 * later.
 */
using UnityEngine;

public class Win : MonoBehaviour {

	void OnCollisionEnter2D (Collision2D col) {
		
		if (col.gameObject.tag == "Player"){
			
			NotificationCenter.DefaultCenter().PostNotification(this, "PlayerWIN");
			
			Invoke("Destruction", 0.1f);
		}
	}
	
	void Destruction () {
		Destroy(gameObject);
	}
}
