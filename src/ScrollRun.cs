/*
 * Scrolls the renderer's texture sideways while the character runs: PersonajeCorre starts the
 * scroll and records its start time, PersonajeHaMuerto stops it, and NewSpeed changes the speed.
 */
using UnityEngine;

public class ScrollRun : MonoBehaviour {
	public float velocidad;
	private bool enMovimiento;
	private float tiempoInicio;
	
	// Use this for initialization
	void Start () {
		
		NotificationCenter.DefaultCenter().AddObserver (this, "PersonajeCorre");
		NotificationCenter.DefaultCenter().AddObserver (this, "PersonajeHaMuerto");
		NotificationCenter.DefaultCenter().AddObserver (this, "NewSpeed");
	}
	void PersonajeHaMuerto(Notification notificacion){
		enMovimiento = false;
	}
	void NewSpeed(Notification notificacion){
		// The payload must be a boxed float; each unit adds 0.002, so a payload of 500 adds 1.
		float vel = (float) notificacion.data;
		Debug.Log (vel);
		this.velocidad = this.velocidad + vel*0.002f;

	}
	
	void Update () {
		if (enMovimiento) {
			// Offset is elapsed seconds times speed, wrapped by % 1; for example 2.5 s at speed
			// 0.6 gives 1.5 % 1 = 0.5.
			renderer.material.mainTextureOffset = new Vector2((Time.time - tiempoInicio) * velocidad % 1, 0f);
		}
	}
	void PersonajeCorre(){
		enMovimiento = true;
		tiempoInicio = Time.time;
	}
}
