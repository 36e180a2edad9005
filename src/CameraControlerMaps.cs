using UnityEngine;

public class CameraControlerMaps : MonoBehaviour {
	
	public Transform Camera;
	private Vector3 touchPosition;

	private float PositionX;
	private float PositionY;
	private float speed = 0.9f;
	
	
	// Use this for initialization
	void Start () {

		//==============================Guardar la posicion de inicio======================
		PositionX = Camera.position.x;
		PositionY = Camera.position.y;
		
		
	}
	
	// Update is called once per frame
	void Update () {
		//---------------------------------mover la cámara con el toque------------------------------------------
		//asignando cantidades de toques para mover la cámara
		foreach(Touch touch in Input.touches){
			// Only a drag of a double-tapped touch moves the view.
			if (touch.tapCount == 2 && touch.phase == TouchPhase.Moved){
				// The delta always comes from touch 0. Limits are checked where the step would end,
				// so the view never passes x ±4.2 or y ±7.1 and can always come back.
				touchPosition = Input.GetTouch (0).deltaPosition;
				// Speed is the drag delta times frame time times 0.9.
				Vector3 paso = touchPosition * Time.deltaTime * speed;
				//asignamos los limites abajo
				if (Camera.position.y + paso.y > -7.1 ){
					//asignamos los limites arriba
					if (Camera.position.y + paso.y < 7.1 ){
						//asignamos los limites a la izquierda
						if (Camera.position.x + paso.x > -4.2 ){
							//asignamos los limites a la derecha
							if (Camera.position.x + paso.x < 4.2 ){
								// Moves this object, not the Camera field.
								transform.Translate (paso.x, paso.y, 0f, Space.Self);
							}
						}
					}
				}
			}
		}
		//-------------------------------------------------------------------------------------------------------
	}
}
