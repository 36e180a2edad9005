/*
 * Keeps the level score on a text mesh, adding each IncrementarPuntos payload, and on
 * PersonajeHaMuerto stores and saves the score as the record when it beats the stored one. Start
 * reads that record from the shared game state for level index 1 or 2.
 */
using UnityEngine;

public class Puntuacion : MonoBehaviour {
	
	public int score;
	public TextMesh marcador;
	public static Puntuacion puntuacion;
	
	int CorentLvl;
	public int LvltoSave;

	// Use this for initialization
	void Start () {
		NotificationCenter.DefaultCenter().AddObserver (this, "IncrementarPuntos");
		NotificationCenter.DefaultCenter().AddObserver(this, "PersonajeHaMuerto");
		CorentLvl = Application.loadedLevel;
		
		ActualizarMarcador();
		
		if (CorentLvl == 1){
		LvltoSave = EstadoJuegoHM.estadoJuegoHM.maxScoreRun;
			 } 
		if (CorentLvl == 2){
		LvltoSave = EstadoJuegoHM.estadoJuegoHM.maxScoreJump;
			 }
	}
	void IncrementarPuntos(Notification notificacion)
	{
		// The payload must be a boxed int, as Queso posts; a float or null payload makes this
		// unboxing cast throw.
		int puntosGanados = (int) notificacion.data;
		score += puntosGanados;
		
		ActualizarMarcador();
	}
	void PersonajeHaMuerto(Notification notificacion){
		
		// For levels other than 1 or 2 LvltoSave starts at 0, and only Guardar runs, with no
		// record field changed.
		if (score > LvltoSave) {
			LvltoSave = score; 
			if (CorentLvl == 1){
			EstadoJuegoHM.estadoJuegoHM.maxScoreRun = score; }
			if (CorentLvl == 2){
			EstadoJuegoHM.estadoJuegoHM.maxScoreJump = score; }
			EstadoJuegoHM.estadoJuegoHM.Guardar();
		}
	}
	void ActualizarMarcador(){
		marcador.text = score.ToString ();
	}	
	// Update is called once per frame
	void Update () {
	
	}
}
