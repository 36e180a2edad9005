/*
 * Plays the game from its start and checks the rules the main flows rest on: what happens when the
 * save file holds the wrong type, how best scores and lives are kept, and what pause, music, touch
 * input and running out of lives do. Each test drives the game only through Jugador's typed
 * commands or a posted notification. It then reads what GUI drew, the text and position of named
 * objects, or the shared EstadoJuegoHM state. Jugador.Reiniciar starts again on the same data
 * folder, so a test can check what was saved.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using Xunit;

/// <summary>The rules, branches and error paths that the jobs rest on.</summary>
public class ReglasTests {

	/// <summary>
	/// BinaryFormatter accepts only types marked serializable, so without this the write below
	/// throws before the game ever sees the file.
	/// </summary>
	[Serializable]
	public class Intruso {
		/// <summary>
		/// Static and never reset. Only the OnDeserialized callback sets it, so it stays false
		/// unless something in this process rebuilds an Intruso.
		/// </summary>
		public static bool creado;
		/// <summary>
		/// The formatter calls this once the object is rebuilt from a stream. The flag therefore
		/// shows whether loading the save file created this type.
		/// </summary>
		[OnDeserialized]
		void Creado(StreamingContext contexto) { creado = true; }
	}

	/// <summary>
	/// ConPerfil runs first so that a real save file exists. File.Create then truncates it and
	/// writes a single Intruso in its place.
	/// </summary>
	[Fact]
	public void ArchivoQueNombraOtroTipoSeRechaza() {
		Jugador.ConPerfil();
		using (FileStream archivo = File.Create(Jugador.Archivo)) {
#pragma warning disable SYSLIB0011
			new BinaryFormatter().Serialize(archivo, new Intruso());
#pragma warning restore SYSLIB0011
		}
		// The restart must reject the file without building the Intruso, fall back to creating a
		// profile, and still save and load normally afterwards.
		Jugador.Reiniciar();
		Assert.False(Intruso.creado);
		Assert.True(Jugador.Dibujado("Create Profile"));
		// Bob starts with Lives 5. One death in the Run marathon (Space, then 250 frames) leaves
		// Lives 4, and that 4 shows up after the restart. This proves that the file written over
		// the rejected one loads.
		Jugador.Hacer("type Bob", "click Create Profile", "frames 1");
		Assert.True(Jugador.Dibujado("Bob") && Jugador.Dibujado("Lives 5"));
		Jugador.Hacer("click Bob", "click Game Mode", "click Marathon", "click Run", "key Space", "frames 250", "click Menu", "frames 1");
		Assert.True(Jugador.Dibujado("Lives 4"));
		Jugador.Reiniciar();
		Assert.True(Jugador.Dibujado("Bob") && !Jugador.Dibujado("Create Profile"));
	}

	/// <summary>
	/// The jump marathon ends with Best Score 5. A retry that scores 0 keeps it at 5. A history
	/// jump level then scores more than 5, yet maxScoreJump stays 5, so only the marathon run
	/// updates that best.
	/// </summary>
	[Fact]
	public void MejorSaltoSoloMejoraYSoloEnLaMaratonDeSalto() {
		Jugador.ConPerfil();
		Jugador.Saltar("InfiniteJumpLvl");
		Jugador.Hacer("key Space", "frames 60", "key D 60", "frames 200");
		Assert.True(Jugador.Dibujado("Best Score: 5"));
		Jugador.Hacer("click Reintentar", "frames 1", "click Ready", "frames 40", "key D 60", "frames 20");
		Assert.True(Jugador.Dibujado("Total Score: 0") && Jugador.Dibujado("Best Score: 5"));
		Jugador.Hacer("click Menu", "frames 1");
		Jugador.Saltar("Lvl1");
		Jugador.Hacer("key Space", "frames 150", "key D 60", "frames 200");
		Assert.True(int.Parse(Jugador.Texto("Puntuacion")) > 5);
		Assert.Equal(5, EstadoJuegoHM.estadoJuegoHM.maxScoreJump);
	}

	/// <summary>
	/// Returning to the menu reloads the main scene. The state object must still be the very same
	/// instance, only one object with its name may exist, and it must hold the life lost in the
	/// run.
	/// </summary>
	[Fact]
	public void EstadoDelJuegoEsUnoAlVolverAlMenu() {
		Jugador.ConPerfil("click Ana", "click Game Mode", "click Marathon", "click Run", "frames 1");
		EstadoJuegoHM primero = EstadoJuegoHM.estadoJuegoHM;
		Jugador.Hacer("key Space", "frames 250", "click Menu", "frames 1");
		Assert.Same(primero, EstadoJuegoHM.estadoJuegoHM);
		Assert.Single(Engine.objects, o => o.name == "EstadoJuegoHM");
		Assert.Equal(4, primero.lives);
	}

	/// <summary>
	/// In CarreraEmpiezaPuntuaSaltaYMuereEnLaTrampa the score reads 11 after Space and 150 frames.
	/// With both leg objects renamed it stays at 10, so the block scores only when one of those two
	/// named objects meets it.
	/// </summary>
	[Fact]
	public void BloqueDeCarreraSoloPuntuaConLasPatas() {
		Jugador.ConPerfil("click Ana", "click Game Mode", "click Marathon", "click Run", "frames 1");
		GameObject.Find("Pata D._0").name = "Pie";
		GameObject.Find("Pata I._0").name = "Pie";
		Jugador.Hacer("key Space", "frames 150");
		Assert.Equal("10", Jugador.Texto("PuntuacionRun"));
	}

	/// <summary>
	/// In MusicaSigueLaSecuencia the music is Tema2 within 1500 frames of the start. Here it is
	/// still Tema1 after 1601 frames spent behind the Ready warning, which pauses time. It then
	/// changes within 1510 frames of Ready.
	/// </summary>
	[Fact]
	public void PausaRetieneLosInvokeHastaContinuar() {
		Jugador.ConPerfil("click Ana", "click Game Mode", "click Marathon", "click Jump", "frames 1600");
		AudioSource musica = GameObject.Find("Main Camera").GetComponent<AudioSource>();
		Assert.Equal("Tema1", musica.clip.name);
		Jugador.Hacer("click Ready", "frames 1510");
		Assert.Equal("Tema2", musica.clip.name);
	}

	/// <summary>
	/// Keys pressed right after Ready leave the player at its start x of -2. After 30 frames it
	/// moves. Once WinScreenShown and Continuar have been posted, a key no longer moves it.
	/// </summary>
	[Fact]
	public void SaltadorSinControlAntesDeLaAnimacionNiTrasLaVictoria() {
		Jugador.ConPerfil("click Ana", "click Game Mode", "click Marathon", "click Jump", "frames 1", "click Ready", "key D 10");
		Assert.Equal(-2f, Jugador.Posicion("Personaje").x);
		Jugador.Hacer("frames 30", "key D 10");
		Assert.True(Jugador.Posicion("Personaje").x > -2f);
		NotificationCenter.DefaultCenter().PostNotification(null, "WinScreenShown");
		Assert.Equal(0f, Time.timeScale);
		NotificationCenter.DefaultCenter().PostNotification(null, "Continuar");
		float x = Jugador.Posicion("Personaje").x;
		Jugador.Hacer("key A 10");
		Assert.Equal(x, Jugador.Posicion("Personaje").x);
	}

	/// <summary>
	/// The first throw and 60 frames turn RatTrap into RatTrapOff and remove the stone. A second
	/// throw shows a stone 70 frames later, and it is gone 10 frames after that. Walking right then
	/// passes the trap without a Game Over.
	/// </summary>
	[Fact]
	public void PiedraDesarmaLaTrampaYSeQuitaTrasGolpear() {
		Jugador.ConPerfil();
		Jugador.Saltar("InfiniteJumpLvl");
		Jugador.Hacer("mouse 1", "frames 60");
		Assert.NotNull(GameObject.Find("RatTrapOff"));
		Assert.Null(GameObject.Find("RatTrap"));
		Assert.Null(GameObject.Find("Piedrita"));
		Jugador.Hacer("key A", "mouse 1", "frames 70");
		Assert.NotNull(GameObject.Find("Piedrita"));
		Jugador.Hacer("frames 10");
		Assert.Null(GameObject.Find("Piedrita"));
		Jugador.Hacer("key D 50", "frames 20");
		Assert.False(Jugador.Dibujado("Game Over"));
	}

	/// <summary>
	/// On a handheld device the arrow keys leave the map camera at y 0, while a one-finger drag
	/// moves it. The touch and tilt commands are passed to the game as written and steer, jump and
	/// throw in the jump level.
	/// </summary>
	[Fact]
	public void EnElTelefonoSeArrastraSeInclinaSeTocaDobleYConDosDedos() {
		Jugador.Iniciar(DeviceType.Handheld);
		Jugador.Hacer("type Ana", "click Create Profile", "frames 1", "click Ana", "click Game Mode", "click History", "frames 1");
		Jugador.Hacer("key UpArrow 20");
		Assert.Equal(0f, Jugador.Posicion("Main Camera").y, 3);
		Jugador.Hacer("touch Moved 1 0 -100");
		Assert.True(Jugador.Posicion("Main Camera").y > 1f);
		Jugador.Hacer("touch Ended 1 0 0", "touch Moved 2 0 300");
		float y = Jugador.Posicion("Main Camera").y;
		Jugador.Hacer("touch Moved 2 0 -200");
		Assert.True(y < 7.1f && Jugador.Posicion("Main Camera").y < y);
		Jugador.Hacer("press InfiniteJumpLvl", "click Jugar", "frames 1", "click Ready", "frames 40");
		Jugador.Hacer("tilt 0.5", "frames 10", "tilt 0");
		Assert.True(Jugador.Posicion("Personaje").x > -1f);
		Jugador.Hacer("touch Began 2 0 0", "frames 10");
		Assert.True(Jugador.Posicion("Personaje").y > 2f);
		Jugador.Hacer("touch Began 1 0 0 2");
		Assert.NotNull(GameObject.Find("Piedrita"));
	}

	/// <summary>
	/// Lives start at 5 and each death costs one. Four deaths each followed by a retry, plus a
	/// fifth death, leave 0.
	/// </summary>
	static void SinVidas() {
		Jugador.ConPerfil("click Ana", "click Game Mode", "click Marathon", "click Run", "frames 1");
		for (int i = 0; i < 4; i++) Jugador.Hacer("key Space", "frames 250", "click Reintentar", "frames 1");
		Jugador.Hacer("key Space", "frames 250");
	}

	/// <summary>
	/// With 0 lives the Game Over screen offers no retry. Clicking the Waiting... button sets lives
	/// to 5, and the retry button comes back.
	/// </summary>
	[Fact]
	public void SinVidasElGameOverOfreceElAnuncioQueDaCinco() {
		SinVidas();
		Assert.False(Jugador.Dibujado("Reintentar"));
		Jugador.Hacer("click Waiting...", "frames 1");
		Assert.Equal(5, EstadoJuegoHM.estadoJuegoHM.lives);
		Assert.True(Jugador.Dibujado("Reintentar"));
	}

	/// <summary>
	/// With 0 lives the marathon menu shows a countdown to the next life and hides Run and Jump.
	/// The Waiting... button restores 5 lives and the mode buttons.
	/// </summary>
	[Fact]
	public void SinVidasElMenuMuestraElTiempoYElAnuncio() {
		SinVidas();
		Jugador.Hacer("click Menu", "frames 1", "click Ana", "click Game Mode", "click Marathon");
		Assert.Contains(GUI.drawn, d => d.text.StartsWith("Time to NextLive "));
		Assert.False(Jugador.Dibujado("Run") || Jugador.Dibujado("Jump"));
		Jugador.Hacer("click Waiting...", "frames 1");
		Assert.True(Jugador.Dibujado("Lives 5") && Jugador.Dibujado("Jump"));
	}

	/// <summary>
	/// The level panel still opens and shows Lvl 4 with Lives 0, but it draws no Jugar button.
	/// </summary>
	[Fact]
	public void SinVidasElMapaNoDejaJugar() {
		SinVidas();
		Jugador.Hacer("click Menu", "frames 1", "click Ana", "click Game Mode", "click History", "press Lvl1");
		Assert.True(Jugador.Dibujado("Lives 0") && Jugador.Dibujado("Lvl 4"));
		Assert.False(Jugador.Dibujado("Jugar"));
	}

	/// <summary>
	/// No life is added yet 8990 frames after the click; one is added by 9010. Lives may rise above
	/// the starting 5, and the new count survives a restart.
	/// </summary>
	[Fact]
	public void UnaVidaVuelveCada180Segundos() {
		Jugador.ConPerfil("click Ana", "frames 8990");
		Assert.True(Jugador.Dibujado("Lives 5"));
		Jugador.Hacer("frames 20");
		Assert.True(Jugador.Dibujado("Lives 6"));
		Jugador.Reiniciar();
		Assert.True(Jugador.Dibujado("Lives 6"));
	}

	/// <summary>
	/// The number of Bloque objects at death must stay the same for 1500 more frames. The music
	/// must neither move on from Tema1 nor keep playing.
	/// </summary>
	[Fact]
	public void TrasLaMuerteNoSeGeneranBloquesNiCambiaLaMusica() {
		Jugador.ConPerfil("click Ana", "click Game Mode", "click Marathon", "click Run", "key Space", "frames 250");
		int bloques = Engine.objects.Count(o => o.name.StartsWith("Bloque"));
		Jugador.Hacer("frames 1500");
		Assert.Equal(bloques, Engine.objects.Count(o => o.name.StartsWith("Bloque")));
		AudioSource musica = GameObject.Find("Main Camera").GetComponent<AudioSource>();
		Assert.Equal("Tema1", musica.clip.name);
		Assert.False(musica.isPlaying);
	}

	/// <summary>
	/// The loop steps one frame at a time until Personaje is gone, at most 100 times. The Game Over
	/// screen must not appear 10 frames later but must appear by 20, while in the Run marathon it
	/// appears within one frame.
	/// </summary>
	[Fact]
	public void GameOverEsperaElRetrasoQueRecibe() {
		Jugador.ConPerfil();
		Jugador.Saltar("InfiniteJumpLvl");
		Input.PressKey(KeyCode.D, 100);
		for (int i = 0; i < 100 && GameObject.Find("Personaje") != null; i++) Jugador.Hacer("frames 1");
		Jugador.Hacer("frames 10");
		Assert.False(Jugador.Dibujado("Game Over"));
		Jugador.Hacer("frames 10");
		Assert.True(Jugador.Dibujado("Game Over"));
		Jugador.Hacer("click Menu", "frames 1", "click Ana", "click Game Mode", "click Marathon", "click Run", "key Space", "frames 200");
		for (int i = 0; i < 100 && GameObject.Find("Personaje") != null; i++) Jugador.Hacer("frames 1");
		Jugador.Hacer("frames 1");
		Assert.True(Jugador.Dibujado("Game Over"));
	}
}
