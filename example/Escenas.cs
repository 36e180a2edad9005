// The start's scenes: what Unity's editor would hold. Each builder makes one scene of the build list
// from the project's classes, with the values that their inspectors would give them.
using System;
using System.Reflection;
using UnityEngine;

public static class Escenas {

	/// <summary>
	/// Layer of every floor that Piso makes. Corredor and Jump set mascaraSuelo to 1 &lt;&lt;
	/// Suelo, which is 256, so their ground checks look only at these floors.
	/// </summary>
	const int Suelo = 8;
	static readonly AudioClip[] Temas = {
		new AudioClip { name = "Tema1", length = 30f },
		new AudioClip { name = "Tema2", length = 40f },
		new AudioClip { name = "Tema3", length = 50f },
	};

	/// <summary>
	/// The build list in order, so MainScene is index 0, which Juego.Iniciar loads, and
	/// Application.LoadLevel by name looks up the position here. InfiniteJumpLvl and Lvl1 share one
	/// builder and differ only in the game over script.
	/// </summary>
	public static readonly (string, Action)[] Lista = {
		Escena("MainScene", MainScene),
		Escena("InfiniteRunLvl", Run),
		Escena("InfiniteJumpLvl", () => Jump(false)),
		Escena("Map1", Map1),
		Escena("Lvl1", () => Jump(true)),
	};

	static (string, Action) Escena(string name, Action build) {
		// The wrapper prints the load line before building, so it comes out ahead of anything that
		// the scene's Awake or OnEnable calls write.
		return (name, () => { Console.WriteLine("scene loaded: " + name); build(); });
	}

	static GameObject Obj(string name, float x, float y, GameObject parent = null, string tag = "Untagged") {
		var g = new GameObject(name) { tag = tag };
		if (parent != null) g.transform.parent = parent.transform;
		g.transform.localPosition = new Vector3(x, y, 0f);
		return g;
	}

	/// <summary>Adds a script and gives each of its GUISkin fields a plain skin.</summary>
	static T Con<T>(GameObject g) where T : Component, new() {
		T c = g.AddComponent<T>();
		// GetFields() lists public fields only, and the type test is exact, so private skin fields
		// and fields typed as a subclass of GUISkin stay null.
		foreach (FieldInfo f in typeof(T).GetFields()) {
			if (f.FieldType == typeof(GUISkin)) f.SetValue(c, new GUISkin { name = f.Name });
		}
		return c;
	}

	static GameObject Caja(GameObject g, float w, float h, bool trigger = false) {
		var c = g.AddComponent<Collider2D>();
		c.size = new Vector2(w, h);
		c.isTrigger = trigger;
		return g;
	}

	static Rigidbody2D Cuerpo(GameObject g, bool kinematic = false) {
		var r = g.AddComponent<Rigidbody2D>();
		r.isKinematic = kinematic;
		return r;
	}

	static GameObject Piso(string name, float x, float y, float w) {
		GameObject g = Caja(Obj(name, x, y), w, 1f);
		g.layer = Suelo;
		return g;
	}

	static GameObject Camara(float x, float y) {
		var cam = Obj("Main Camera", x, y, null, "MainCamera");
		cam.AddComponent<Camera>();
		cam.AddComponent<AudioSource>().clip = Temas[0];
		var musica = cam.AddComponent<MusicSistem>();
		musica.audiosOfScenes = Temas;
		musica.repetitions = 1;
		musica.audioToPlay = 1;
		return cam;
	}

	static void Queso(GameObject parent, float x, float y) {
		Caja(Obj("Queso", x, y, parent), 0.5f, 0.5f, true).AddComponent<Queso>();
	}

	static void Trampa(GameObject parent, float x, float y) {
		// The RatTrapOff object is built at the origin and taken out of the scene at once, so each
		// trap holds its own template, which never runs.
		var trampa = Caja(Obj("RatTrap", x, y, parent), 0.6f, 0.5f, true).AddComponent<RatTrap>();
		trampa.ratTrapOff = Engine.Prefab(Obj("RatTrapOff", 0f, 0f));
	}

	/// <summary>The kill zone, with its sound.</summary>
	static GameObject Destructor(GameObject g, float w) {
		Caja(g, w, 2f, true).AddComponent<AudioSource>().clip = new AudioClip { name = "Muerte", length = 1f };
		g.AddComponent<Destructor>();
		return g;
	}

	static void GameOver(GameObject pantalla) {
		// Deactivated before Engine.Load wakes the scene, and Load wakes only active objects, so
		// the screen's scripts get no Awake or Start while it stays hidden. ActivarGameOver keeps
		// the reference.
		pantalla.SetActive(false);
		Obj("ActivarGameOver", 0f, 0f).AddComponent<ActivarGameOver>().camaraGameOver = pantalla;
	}

	/// <summary>The runner: body tagged Player, two feet, a ground check.</summary>
	static GameObject Corredor(float x, float y) {
		// The feet rest on the floor's top. For the runner at y = -2.25 in MainScene, a foot box
		// at -0.6 with half height 0.15 reaches down to -3, the top of the floor at -3.5. In Run,
		// the runner at 0.75 reaches 0, the top of the floor at -0.5.
		GameObject p = Caja(Obj("Personaje", x, y, null, "Player"), 0.4f, 1f);
		Cuerpo(p);
		p.AddComponent<Animator>();
		Caja(Obj("Pata D._0", 0.25f, -0.6f, p), 0.3f, 0.3f);
		Caja(Obj("Pata I._0", -0.25f, -0.6f, p), 0.3f, 0.3f);
		var run = p.AddComponent<CharacterControlerRun>();
		run.ComprobadorSuelo = Obj("ComprobadorSuelo", 0f, -0.75f, p).transform;
		run.mascaraSuelo = 1 << Suelo;
		return p;
	}

	static void MainScene() {
		Obj("EstadoJuegoHM", 0f, 0f).AddComponent<EstadoJuegoHM>().PlayerProfileIsRequired = true;
		Con<LanguageSwitcherMenu>(Obj("Menu", 0f, 0f)).name = "";
		Obj("FixOrientation", 0f, 0f).AddComponent<FixOrientation>().Orientation = ScreenOrientation.LandscapeLeft;
		Camara(0f, 0f);
		Piso("Suelo", 0f, -3.5f, 30f);
		GameObject p = Corredor(-9f, -2.25f);
		Caja(Obj("SensoresMainScene", 9f, -2f), 1f, 4f, true).AddComponent<SensoresMainScene>().player = p.transform;
	}

	static void Run() {
		Piso("Suelo", 5f, -0.5f, 30f);
		GameObject p = Corredor(0f, 0.75f);
		Queso(null, 6f, 1f);
		GameObject cam = Camara(7f, 2f);
		cam.AddComponent<CharacterFollowRun>().personaje = p.transform;
		// Three block templates built at the origin, six wide, on the floor layer. The trap at
		// 0.75, with half height 0.25, rests on the block's top at 0.5, and the cheese at 1.25
		// floats half a unit above it.
		GameObject bloque = Piso("Bloque", 0f, 0f, 6f), conQueso = Piso("BloqueQueso", 0f, 0f, 6f), conTrampa = Piso("BloqueTrampa", 0f, 0f, 6f);
		Queso(conQueso, 0f, 1.25f);
		Trampa(conTrampa, 1f, 0.75f);
		// Local to the camera: with the camera at (7, 2), the generator starts at (19, -0.5),
		// level with the floor at -0.5.
		var generador = Obj("Generadorpiso", 12f, -2.5f, cam).AddComponent<Generadorpiso>();
		generador.obj = new[] { bloque, conQueso, conTrampa };
		foreach (GameObject b in generador.obj) {
			// BlockToRun is added before Prefab. The template and its cheese or trap child leave
			// Engine.objects, so they themselves never get Awake, Start or Update.
			b.AddComponent<BlockToRun>();
			Engine.Prefab(b);
		}
		Destructor(Obj("Destructor", 0f, -8f, cam), 40f);
		GameObject fondo = Obj("Fondo", 0f, 0f, cam);
		fondo.AddComponent<Renderer>();
		fondo.AddComponent<ScrollRun>().velocidad = 0.1f;
		GameObject marcador = Obj("PuntuacionRun", -4f, 3f, cam);
		var puntos = marcador.AddComponent<PuntuacionRun>();
		puntos.marcador = marcador.AddComponent<TextMesh>();
		Obj("TimeControler", 0f, 0f).AddComponent<TimeControler>();
		var pantalla = Obj("GameOverRun", 0f, 0f);
		Con<GameOverRun>(pantalla).puntuacionRun = puntos;
		GameOver(pantalla);
	}

	/// <summary>InfiniteJumpLvl, and Lvl1 of the history mode with the default game over.</summary>
	static void Jump(bool historia) {
		Con<AcelerometerAlert>(Obj("AcelerometerAlert", 0f, 0f));
		Obj("TimeControler", 0f, 0f).AddComponent<TimeControler>();
		GameObject p = Caja(Obj("Personaje", -2f, 0.75f, null, "Player"), 1f, 1.5f);
		Rigidbody2D cuerpo = Cuerpo(p);
		p.AddComponent<Animator>();
		p.AddComponent<AudioSource>().clip = new AudioClip { name = "Salto", length = 0.5f };
		GameObject piedra = Caja(Obj("Piedrita", 0f, 0f, null, "Piedrita"), 0.3f, 0.3f);
		piedra.AddComponent<Piedrita>();
		var jugador = p.AddComponent<CharacterControlerJump>();
		// The player keeps the stone's Rigidbody2D, not the object. Engine.Instantiate on that
		// body copies the whole stone and returns the copy's body.
		jugador.piedrita = Cuerpo(piedra);
		Engine.Prefab(piedra);
		jugador.ComprobadorSuelo = Obj("ComprobadorSuelo", 0f, -0.75f, p).transform;
		jugador.mano = Obj("Mano", 0.8f, 0.2f, p).transform;
		jugador.mascaraSuelo = 1 << Suelo;
		Piso("Suelo", 0f, -0.5f, 12f);
		// Fourteen kinematic trigger blocks at y = 5, 11, ... 83, six apart. Each one holds the
		// player's body and a jump force of 16.
		for (int i = 0; i < 14; i++) {
			GameObject b = Caja(Obj("BlockToJump", 0f, 5f + 6f * i), 4f, 0.5f, true);
			Cuerpo(b, true);
			var bloque = b.AddComponent<BlockToJump>();
			bloque.player = cuerpo;
			bloque.fuerzaSalto = 16f;
		}
		// Each sensor is 130 tall around y = 60, so it covers y from -5 to 125, reaching past the
		// win bars at 90.
		Caja(Obj("JumpLeftSensor", -4.5f, 60f), 1f, 130f, true).AddComponent<JumpLeftSensor>().player = p.transform;
		Caja(Obj("JumpRightSensor", 4.5f, 60f), 1f, 130f, true).AddComponent<JumpRightSensor>().player = p.transform;
		Trampa(null, 2.5f, 0.25f);
		Queso(null, -3.5f, 0.75f);
		GameObject cam = Camara(0f, 0f);
		cam.AddComponent<CharacterFollowJump>().personaje = p.transform;
		Destructor(Obj("Destructor", 0f, -6f), 20f).AddComponent<FollowCameraUp>().camera = cam.transform;
		GameObject marcador = Obj("Puntuacion", -2f, 3f, cam);
		var puntos = marcador.AddComponent<Puntuacion>();
		puntos.marcador = marcador.AddComponent<TextMesh>();
		Obj("ScrollJump", 0f, 0f, cam).AddComponent<ScrollJump>().pivotToScrol = cam.transform;
		GameObject barras = Caja(Obj("BarrasWin", 0f, 90f), 4f, 1f, true);
		Cuerpo(barras, true);
		var win = barras.AddComponent<BarrasWin>();
		win.player = cuerpo;
		win.obj = Engine.Prefab(Caja(Obj("Win", 0f, 0f), 4f, 1f));
		win.obj.AddComponent<Win>();
		Con<WINScreen>(Obj("WINScreen", 0f, 0f));
		var pantalla = Obj("GameOver", 0f, 0f);
		if (historia) {
			Con<GameOver>(pantalla).puntuacion = puntos;
		} else {
			Con<GameOverJump>(pantalla).puntuacion = puntos;
		}
		GameOver(pantalla);
	}

	static void Map1() {
		GameObject mapa = Obj("Mapa", 0f, 0f);
		Con<CharacterControlerMaps>(mapa).Player = mapa.transform;
		GameObject cam = Obj("Main Camera", 0f, 0f, null, "MainCamera");
		cam.AddComponent<Camera>();
		cam.AddComponent<CameraControlerMaps>().Camera = cam.transform;
		// CourrentLvl 4 and 2 are the positions of Lvl1 and InfiniteJumpLvl in Lista.
		Caja(Obj("Lvl1", -2f, 0f), 1f, 1f).AddComponent<LvlSelector>().CourrentLvl = 4;
		Caja(Obj("InfiniteJumpLvl", 2f, 3f), 1f, 1f).AddComponent<LvlSelector>().CourrentLvl = 2;
	}
}
