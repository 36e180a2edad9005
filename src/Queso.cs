using UnityEngine;

public class Queso : MonoBehaviour {
	
	/// <summary>
	/// Keep this an int, because listeners unbox the payload as int.
	/// </summary>
	public int puntosGanados = 10;

	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter2D(Collider2D collider){
		if(collider.gameObject.tag=="Player"){
			NotificationCenter.DefaultCenter().PostNotification(this, "IncrementarPuntos", puntosGanados);
			// The cheese is removed after posting, so each piece scores once.
			Destroy(gameObject);
		}
	}
}
