using UnityEngine;

public class CharacterFollowRun : MonoBehaviour {
	
	//Referencia del personaje en variable personaje
	public Transform personaje;
	
	//Variable separación de la cámara desde el personaje en "x"
	public float separacion = 7;
	
	// Actualizar la posición de la cámara con respecto al personaje
	// en x, y, z
	void Update () {
		// Only x follows the player, 7 units ahead by default. y and z stay where they are.
		transform.position = new Vector3 (personaje.position.x + separacion, transform.position.y, transform.position.z);
	}
}
