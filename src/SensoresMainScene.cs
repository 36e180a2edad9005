using UnityEngine;

public class SensoresMainScene : MonoBehaviour {
	public Transform player;
	
	// Use this for initialization
	void Start () {
		NotificationCenter.DefaultCenter().PostNotification(this, "MainScene");

	}
	
	// Update is called once per frame
	void Update () {
		// MainScene is posted every frame, not just once.
		NotificationCenter.DefaultCenter().PostNotification(this, "MainScene");
	}
	void OnTriggerEnter2D(Collider2D other){
		// Sends the player back to x = -9, 0.2 higher, then posts Again.
		player.transform.position = new Vector2(-9f, player.position.y + 0.2f);
		NotificationCenter.DefaultCenter().PostNotification(this, "Again");
	}
}
