/*
 * Mirror of JumpLeftSensor: it sends the player to x -3.3, raised 0.1, and destroys "Piedrita"
 * objects.
 */
using UnityEngine;

public class JumpRightSensor : MonoBehaviour {
	public Transform player;

	void OnTriggerEnter2D(Collider2D other) {
				
		if(other.collider2D.tag == "Player")
		{
			player.transform.position = new Vector2 (-3.3f, player.position.y + 0.1f);	
		}
		if(other.collider2D.tag == "Piedrita"){
			Destroy(other.gameObject);
		}
		
	}
}
