/*
 * Spawns random prefabs from obj at its own position on a timer. Each "PersonajeCorre"
 * notification starts a spawn chain, and "PersonajeHaMuerto" ends all chains.
 */
using UnityEngine;

public class Generadorpiso : MonoBehaviour {
	public GameObject[] obj;
	public float tiempoMin = 1.25f;
	public float tiempoMax = 1.7f;
	bool fin;

	// Use this for initialization
	void Start () {
		NotificationCenter.DefaultCenter().
			AddObserver(this, "PersonajeCorre");
		NotificationCenter.DefaultCenter().
			AddObserver(this, "PersonajeHaMuerto");
	}

	void PersonajeCorre(Notification notificacion){
		Generar();
	}

	void PersonajeHaMuerto(Notification notificacion){
		fin = true;
	}

	void Generar(){
		if (!fin) {
			// obj must not be empty; with no elements Random.Range(0, 0) returns 0 and indexing
			// throws.
			Instantiate (obj [Random.Range (0, obj.Length)], transform.position, 
			             Quaternion.identity);
			// Reschedules itself after a random delay between tiempoMin and tiempoMax seconds,
			// until fin is set.
			Invoke ("Generar", Random.Range (tiempoMin, tiempoMax));
		}
	}
}
