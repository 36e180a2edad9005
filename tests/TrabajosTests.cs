/*
 * Plays each main job of the game once from a fresh start, through Jugador's typed commands,
 * clicks and frame steps. Each test checks what a player would see: drawn labels, the loaded
 * level, named object positions and texts, music clips, time scale and screen orientation. Tests
 * that call Jugador.Reiniciar prove that a change reached the save file, since the restart reads
 * the same data folder.
 */
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>One test for each job of the game, played from the start.</summary>
public class TrabajosTests {

	/// <summary>
	/// Only the first 8 characters of "Alejandro99" are kept ("Alejandr"). The menu with Lives 5
	/// then replaces the profile form.
	/// </summary>
	[Fact]
	public void PerfilNuevoCortadoA8AbreElMenu() {
		Jugador.Iniciar();
		Assert.True(Jugador.Dibujado("Create Profile"));
		Jugador.Hacer("type Alejandro99", "click Create Profile", "frames 1");
		Assert.True(Jugador.Dibujado("Alejandr"));
		Assert.True(Jugador.Dibujado("Lives 5"));
		Assert.False(Jugador.Dibujado("Create Profile"));
	}

	/// <summary>
	/// Each menu level reveals the next pair of buttons. Jump loads the InfiniteJumpLvl level.
	/// </summary>
	[Fact]
	public void MenuAbreModalidadesYMaraton() {
		Jugador.ConPerfil("click Ana");
		Assert.True(Jugador.Dibujado("Game Mode") && Jugador.Dibujado("Options"));
		Jugador.Hacer("click Game Mode");
		Assert.True(Jugador.Dibujado("History") && Jugador.Dibujado("Marathon"));
		Jugador.Hacer("click Marathon");
		Assert.True(Jugador.Dibujado("Run") && Jugador.Dibujado("Jump"));
		Jugador.Hacer("click Jump", "frames 1");
		Assert.Equal("InfiniteJumpLvl", Application.loadedLevelName);
	}

	/// <summary>
	/// Choosing Es relabels the menu at once and is saved: after a restart the Spanish labels are
	/// what gets clicked. Choosing En switches back.
	/// </summary>
	[Fact]
	public void IdiomaCambiaLosTextosYSeGuarda() {
		Jugador.ConPerfil("click Ana", "click Options", "click Languages", "click Es", "frames 1");
		Assert.True(Jugador.Dibujado("Modalidad") && Jugador.Dibujado("Opciones") && Jugador.Dibujado("Idiomas") && Jugador.Dibujado("Borrar Perfil"));
		Jugador.Reiniciar();
		Jugador.Hacer("click Ana", "click Modalidad", "click Maraton");
		Assert.True(Jugador.Dibujado("Historia") && Jugador.Dibujado("Correr") && Jugador.Dibujado("Saltar"));
		Jugador.Hacer("click Opciones", "click Idiomas", "click En", "frames 1");
		Assert.True(Jugador.Dibujado("Game Mode"));
	}

	/// <summary>
	/// No closes the warning and keeps the profile. Yes deletes it, and the restart shows the
	/// profile form again.
	/// </summary>
	[Fact]
	public void BorrarPerfilAvisaYPideOtro() {
		Jugador.ConPerfil("click Ana", "click Options", "click Delete Profile");
		Assert.True(Jugador.Dibujado("Warning"));
		Jugador.Hacer("click No", "frames 1");
		Assert.False(Jugador.Dibujado("Warning"));
		Jugador.Hacer("click Delete Profile", "click Yes", "frames 1");
		Assert.True(Jugador.Dibujado("Create Profile"));
		Jugador.Reiniciar();
		Assert.True(Jugador.Dibujado("Create Profile"));
	}

	/// <summary>
	/// The life lost in the Run marathon shows both in the menu and, after a restart, on the
	/// History map.
	/// </summary>
	[Fact]
	public void UnaMuerteCuestaUnaVidaQueSeGuarda() {
		Jugador.ConPerfil("click Ana", "click Game Mode", "click Marathon", "click Run", "key Space", "frames 250");
		Assert.True(Jugador.Dibujado("Game Over"));
		Jugador.Hacer("click Menu", "frames 1");
		Assert.True(Jugador.Dibujado("Lives 4"));
		Jugador.Reiniciar();
		Jugador.Hacer("click Ana", "click Game Mode", "click History", "frames 1");
		Assert.True(Jugador.Dibujado("Lives 4"));
	}

	/// <summary>
	/// Before Space the background offset and player x are 0. 100 frames after Space the score is
	/// 10 and no Queso exists. At 150 frames a Bloque exists and the score is 11. A second Space
	/// lifts the player above y 1.5, the trap ends the run at 12, and a retry resets the score to
	/// 0.
	/// </summary>
	[Fact]
	public void CarreraEmpiezaPuntuaSaltaYMuereEnLaTrampa() {
		Jugador.ConPerfil("click Ana", "click Game Mode", "click Marathon", "click Run", "frames 20");
		Renderer fondo = GameObject.Find("Fondo").GetComponent<Renderer>();
		Assert.Equal(0f, fondo.material.mainTextureOffset.x);
		Assert.Equal(0f, Jugador.Posicion("Personaje").x);
		Jugador.Hacer("key Space", "frames 100");
		Assert.True(fondo.material.mainTextureOffset.x > 0f);
		Assert.Equal("10", Jugador.Texto("PuntuacionRun"));
		Assert.Null(GameObject.Find("Queso"));
		Jugador.Hacer("frames 50");
		Assert.NotNull(GameObject.Find("Bloque"));
		Assert.Equal("11", Jugador.Texto("PuntuacionRun"));
		Jugador.Hacer("key Space", "frames 10");
		Assert.True(Jugador.Posicion("Personaje").y > 1.5f);
		Jugador.Hacer("frames 150");
		Assert.NotNull(GameObject.Find("RatTrapOff"));
		Assert.True(Jugador.Dibujado("Total Score: 12") && Jugador.Dibujado("Best Score: 12"));
		Jugador.Hacer("click Reintentar", "frames 1");
		Assert.Equal("0", Jugador.Texto("PuntuacionRun"));
	}

	/// <summary>
	/// The player starts at x -2. D moves it right past -1.5 and A moves it back. One jump and 60
	/// frames give a score of 3 and carry the camera above y 10. Holding D until it falls ends the
	/// run with Best Score 5.
	/// </summary>
	[Fact]
	public void SaltoSeMueveSaltaYMuereConSuMejorMarca() {
		Jugador.ConPerfil();
		Jugador.Saltar("InfiniteJumpLvl");
		Jugador.Hacer("key D 10");
		Assert.True(Jugador.Posicion("Personaje").x > -1.5f);
		Jugador.Hacer("key A 10");
		Assert.True(Jugador.Posicion("Personaje").x < -1.5f);
		Jugador.Hacer("key Space", "frames 60");
		Assert.Equal("3", Jugador.Texto("Puntuacion"));
		Assert.True(Jugador.Posicion("Main Camera").y > 10f && Jugador.Posicion("Destructor").y > 4f);
		Jugador.Hacer("key D 60", "frames 200");
		Assert.True(Jugador.Dibujado("Game Over"));
		Assert.True(Jugador.Dibujado("Best Score: 5"));
	}

	/// <summary>
	/// Win appears within 500 frames of the jump. 150 frames later the winning screen is shown,
	/// time is stopped at 0 and the score is 14. Ready returns to MainScene with the time scale
	/// back at 1.
	/// </summary>
	[Fact]
	public void BarrasLanzanAlJugadorHastaLaPantallaDeVictoria() {
		Jugador.ConPerfil();
		Jugador.Saltar("Lvl1");
		Jugador.Hacer("key Space", "frames 500");
		Assert.NotNull(GameObject.Find("Win"));
		Jugador.Hacer("frames 150");
		Assert.True(Jugador.Dibujado("Congratulations"));
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal("14", Jugador.Texto("Puntuacion"));
		Assert.False(Jugador.Dibujado("Game Over"));
		Jugador.Hacer("click Ready", "frames 1");
		Assert.Equal("MainScene", Application.loadedLevelName);
		Assert.Equal(1f, Time.timeScale);
	}

	/// <summary>
	/// A click written as coordinates skips Jugador's drawn-button check and closes the level
	/// panel. Pressing Lvl1 again and Jugar loads that level.
	/// </summary>
	[Fact]
	public void MapaMueveLaCamaraYAbreElNivel() {
		Jugador.ConPerfil("click Ana", "click Game Mode", "click History", "frames 1");
		Assert.True(Jugador.Dibujado("Lives 5"));
		Jugador.Hacer("key UpArrow 20");
		Assert.True(Jugador.Posicion("Main Camera").y > 2f);
		Jugador.Hacer("press Lvl1");
		Assert.True(Jugador.Dibujado("Lvl 4") && Jugador.Dibujado("Jugar"));
		Jugador.Hacer("click 660 50", "frames 1");
		Assert.False(Jugador.Dibujado("Lvl 4"));
		Jugador.Hacer("press Lvl1", "click Jugar", "frames 1");
		Assert.Equal("Lvl1", Application.loadedLevelName);
	}

	/// <summary>
	/// Falling in Lvl1 at once gives a Game Over with 0 for both scores. Reintentar reloads Lvl1,
	/// and Menu returns to MainScene.
	/// </summary>
	[Fact]
	public void GameOverDeHistoriaReintentaOVuelveAlMenu() {
		Jugador.ConPerfil();
		Jugador.Saltar("Lvl1");
		Jugador.Hacer("key D 60", "frames 20");
		Assert.True(Jugador.Dibujado("Total Score: 0") && Jugador.Dibujado("Best Score: 0"));
		Jugador.Hacer("click Reintentar", "frames 1");
		Assert.Equal("Lvl1", Application.loadedLevelName);
		Jugador.Hacer("click Ready", "frames 40", "key D 60", "frames 20", "click Menu", "frames 1");
		Assert.Equal("MainScene", Application.loadedLevelName);
	}

	/// <summary>
	/// Counted from the start, Tema2 begins between frames 1490 and 1500, and Tema3 is playing by
	/// frame 3510.
	/// </summary>
	[Fact]
	public void MusicaSigueLaSecuencia() {
		Jugador.Iniciar();
		AudioSource musica = GameObject.Find("Main Camera").GetComponent<AudioSource>();
		Jugador.Hacer("frames 1490");
		Assert.Equal("Tema1", musica.clip.name);
		Jugador.Hacer("frames 10");
		Assert.Equal("Tema2", musica.clip.name);
		Jugador.Hacer("frames 2010");
		Assert.Equal("Tema3", musica.clip.name);
		Assert.True(musica.isPlaying);
	}

	/// <summary>
	/// The two posted notifications are saved as the total best score and the highest level, and
	/// both are read back after the restart. A Lvl1 Game Over then shows the 50 as its best score.
	/// </summary>
	[Fact]
	public void PartidaSeGuardaYSeLeeAlVolver() {
		Jugador.ConPerfil();
		NotificationCenter.DefaultCenter().PostNotification(null, "PuntosGanados", 50);
		NotificationCenter.DefaultCenter().PostNotification(null, "nuevonivel", 3);
		Jugador.Reiniciar();
		Assert.True(Jugador.Dibujado("Ana"));
		Assert.Equal(50, EstadoJuegoHM.estadoJuegoHM.puntuacionMaximaTotal);
		Assert.Equal(3, EstadoJuegoHM.estadoJuegoHM.lvlMax);
		Jugador.Saltar("Lvl1");
		Jugador.Hacer("key D 60", "frames 20");
		Assert.True(Jugador.Dibujado("Best Score: 50"));
	}

	/// <summary>
	/// Without a profile, the main scene's runner moves right past x 0 within 100 frames. By frame
	/// 150 it is back between x -9 and -8.
	/// </summary>
	[Fact]
	public void EscenaPrincipalVuelveAlCorredorAMenos9() {
		Jugador.Iniciar();
		Jugador.Hacer("frames 100");
		Assert.True(Jugador.Posicion("Personaje").x > 0f);
		Jugador.Hacer("frames 50");
		Assert.InRange(Jugador.Posicion("Personaje").x, -9f, -8f);
	}

	/// <summary>
	/// The menu runs in landscape. The jump level switches to portrait and stops time behind the
	/// warning until Ready sets the time scale back to 1.
	/// </summary>
	[Fact]
	public void PausaDelAvisoYOrientacion() {
		Jugador.ConPerfil("click Ana", "click Game Mode", "click Marathon");
		Assert.Equal(ScreenOrientation.LandscapeLeft, Screen.orientation);
		Jugador.Hacer("click Jump", "frames 1");
		Assert.Equal(ScreenOrientation.Portrait, Screen.orientation);
		Assert.Equal(0f, Time.timeScale);
		Assert.True(Jugador.Dibujado("Warning"));
		Jugador.Hacer("click Ready");
		Assert.Equal(1f, Time.timeScale);
	}
}
