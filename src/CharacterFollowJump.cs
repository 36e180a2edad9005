using UnityEngine;

public class CharacterFollowJump : MonoBehaviour {
	
	//Referencia del personaje en variable personaje
	public Transform personaje;
	
	//Variable separación de la cámara desde el personaje en "y"
	public float separacion = -1;
	private float i;
	private float positiony;
	private float position;
	
	/// <summary>
	/// Forces portrait orientation as soon as this object wakes.
	/// </summary>
	void Awake() {
		
		//asigna el tipo de orientacion de la pantalla
		Screen.orientation = ScreenOrientation.Portrait;
	}
	// FixedUpdate is called once per physics step
	void FixedUpdate () {
		//guardamos la posición del personaje y almacenandola en
		//la variable positionY
		positiony = personaje.position.y;
		// position persists and only grows, so the camera follows the player up but never down.
		// For example, position 2, player at 4.5 and a step of 0.02 give 4.07.
		i = position;
		//comparar la posición de la cámara con la del personaje
		while (i < positiony) {
			//sumando la variable position a un suavizado
			position = i + 3.33f * Time.deltaTime;
			//sumando el contador i
			i ++;
		}
		//añadir la separación de la cámara en la transformación de este componente de la cámara
		transform.position = new Vector3 (transform.position.x, position + separacion, transform.position.z);
	}

	}
