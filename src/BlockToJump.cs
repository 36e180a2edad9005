using UnityEngine;

public class BlockToJump : MonoBehaviour {
	public Rigidbody2D player;
	/// <summary>
	/// Kept per block instance, so each block scores once, but it bounces the player on every
	/// entry.
	/// </summary>
	private bool jugadorHaPisado = false;
	public int puntosQueGanara = 1;
	
	
	//Variable de Fuerza de salto del personaje
	public float fuerzaSalto = 40f;
	
	//Metodo que va a detectar cuando el personaje captura el bloque para lanzarlo con su fuerza al aire
	void OnTriggerEnter2D (Collider2D other) {
		if (other.collider2D.tag == "Player") {
			if (!jugadorHaPisado) {
				// Sends puntosQueGanara as the notification data.
				NotificationCenter.DefaultCenter().PostNotification(this, "IncrementarPuntos", puntosQueGanara);
			}
			//cambiando el valor booleano del jugador pisado a true para que solo incremente 
			//los puntos al pisar el bloque por primera en el nivel
			jugadorHaPisado = true;
			Invoke("Jump", 0.04f);
		}
	}
	
	void Jump (){
		// The x speed comes from this block's own Rigidbody2D. The player keeps only its vertical
		// velocity change.
		player.velocity = new Vector2 (GetComponent<Rigidbody2D>().velocity.x, fuerzaSalto);
	}
}
