/*
 * Loops this object's clip, then steps through audiosOfScenes, raising the repetition count at
 * each switch until the character dies.
 */
using UnityEngine;

public class MusicSistem : MonoBehaviour {

	public AudioClip[] audiosOfScenes;
	public int repetitions;
	public int audioToPlay = 0;

	private bool personajeHaMuerto;

	void Start () {
		AudioSwitch();
		Camera.main.audio.Play();

		NotificationCenter.DefaultCenter().
					AddObserver(this, "PersonajeHaMuerto");
	}
	
	void Update () {

	}
	
	void AudioSwitch() {
		audio.Play();
		// For example, a 30 s clip with repetitions at 2 schedules the next switch after 60 s.
		Invoke("NewAudioClip", audio.clip.length * repetitions);
	}

	void NewAudioClip() {

		if (!personajeHaMuerto) {

			AudioClip clip = audiosOfScenes [audioToPlay];
			audio.clip = clip;
			AudioSwitch ();
			// Stays on the last clip once reached, while repetitions keep growing.
			if (audioToPlay < audiosOfScenes.Length - 1) {
				audioToPlay++;
			}
			repetitions++;
		}
	}

	void PersonajeHaMuerto(Notification notificacion){
		personajeHaMuerto = true;
	}
}
