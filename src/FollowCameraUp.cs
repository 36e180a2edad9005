/*
 * Moves this object up after the camera, trailing it vertically by separacion.
 */
using UnityEngine;

public class FollowCameraUp : MonoBehaviour {
	public Transform camera;
	float i;
	public float separacion = -6f;
	float positiony;
	float position;
	
	void FixedUpdate () {

		positiony = camera.position.y;

		// Steps position toward the camera height one unit at a time. For example, from 0 with the
		// camera at 2.5 and deltaTime 0.02, it ends at 2.0666. It stops rising once it passes 85.
		for(i = position; i < positiony; i++) {

			if(position < 85) {
				position = i + 3.33f * Time.deltaTime;
			}

		}

		transform.position = new Vector3 (transform.position.x, position + separacion, transform.position.z);

	}
}
