using UnityEngine;

public class ScrollJump : MonoBehaviour {

	public Transform pivotToScrol;
	
	// Use this for initialization
	void Start () {
		NotificationCenter.DefaultCenter().AddObserver (this, "PersonajeSalta");
		NotificationCenter.DefaultCenter().AddObserver (this, "PersonajeHaMuerto");
		// Registers for the same messages as ScrollRun, with jumping in place of running.
		NotificationCenter.DefaultCenter().AddObserver (this, "NewSpeed");

	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void PersonajeSalta(){
		
	}
}
