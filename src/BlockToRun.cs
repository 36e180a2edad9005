using UnityEngine;

public class BlockToRun : MonoBehaviour {
	private bool jugadorHaPisado = false;
	public int puntosQueGanara = 1;

	// Use this for initialization
	void Start () {
	  
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	/// <summary>
	/// Only the two foot colliders score, matched by exact object name; renaming them in the prefab
	/// stops scoring. Each block scores once.
	/// </summary>
	void OnCollisionEnter2D (Collision2D collision) {
		if (!jugadorHaPisado) {
			//Comprueba si los colliders de las patas estan en contacto con el bloque o no
			if (collision.collider.gameObject.name == "Pata D._0" || collision.collider.gameObject.name == "Pata I._0"){
				//cambiando el valor booleano del jugador pisado a true para que solo incremente 
				//los puntos al pisar el bloque por primera en el nivel
				jugadorHaPisado = true;
				NotificationCenter.DefaultCenter().PostNotification(this, "IncrementarPuntos", puntosQueGanara);
			}
		}
	}
}
