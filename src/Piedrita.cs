/*
 * Removes this object 1.55 seconds after any 2D collision by scheduling its own parameterless
 * Destroy method by name.
 */
using UnityEngine;

public class Piedrita : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	void Destroy () {
		Destroy (gameObject);
	}
	void OnCollisionEnter2D(Collision2D coll){
		Invoke ("Destroy", 1.55f);		
	}
}
