/*
 * Counts the run score from IncrementarPuntos payloads and shows it on a text mesh; on
 * PersonajeHaMuerto it compares against the shared maxScoreRun for any loaded level and saves when
 * beaten.
 */
using UnityEngine;

public class PuntuacionRun : MonoBehaviour {
	
	public int scoreRun;
	public TextMesh marcador;
	public static PuntuacionRun puntuacionRun;
	
	int CorentLvl;

	// Use this for initialization
	void Start () {
		NotificationCenter.DefaultCenter().AddObserver (this, "IncrementarPuntos");
		NotificationCenter.DefaultCenter().AddObserver(this, "PersonajeHaMuerto");
		CorentLvl = Application.loadedLevel;
		
		ActualizarMarcador();
		
	}
	void IncrementarPuntos(Notification notificacion)
	{
		// The payload must be a boxed int; any other type makes the unboxing cast throw.
		int puntosGanados = (int) notificacion.data;
		scoreRun += puntosGanados;
		
		ActualizarMarcador();
	}
	void PersonajeHaMuerto(Notification notificacion){
		
		if (scoreRun > EstadoJuegoHM.estadoJuegoHM.maxScoreRun) {
			EstadoJuegoHM.estadoJuegoHM.maxScoreRun = scoreRun; 
			EstadoJuegoHM.estadoJuegoHM.Guardar();
		}
	}
	void ActualizarMarcador(){
		marcador.text = scoreRun.ToString();
	}	
	// Update is called once per frame
	void Update () {
	
	}
}
