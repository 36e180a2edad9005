// The start: does Unity's part for the project's scripts. It loads scene 0 of the build list, then
// runs the frame loop with the commands typed on standard input, one a line, and prints after each
// what happened: Debug.Log lines, a scene that loaded, TextMesh texts that changed, the GUI drawn.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Juego {

	/// <summary>
	/// The GUI lines last printed. Informar prints the GUI only when this frame's lines differ, and
	/// prints "GUI: nothing" when they become empty.
	/// </summary>
	static string dibujado = "";
	/// <summary>
	/// The last text printed for each object name; objects that share a name share one entry.
	/// </summary>
	static readonly Dictionary<string, string> textos = new Dictionary<string, string>();

	public static void Main(string[] args) {
		string datos = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".juegohm");
		DeviceType dispositivo = DeviceType.Desktop;
		// Options come in pairs, and a lone last argument is ignored. A device that is not a
		// DeviceType name throws out of Main.
		for (int i = 0; i + 1 < args.Length; i += 2) {
			if (args[i] == "--data") datos = args[i + 1];
			if (args[i] == "--device") dispositivo = Enum.Parse<DeviceType>(args[i + 1]);
		}
		Directory.CreateDirectory(datos);
		Iniciar(datos, dispositivo);
		string linea;
		while ((linea = Console.ReadLine()) != null && Ejecutar(linea)) { }
	}

	/// <summary>A new start of the game, as a player opens it: scene 0 of the build list.</summary>
	public static void Iniciar(string datos, DeviceType dispositivo) {
		Engine.Reset();
		Application.persistentDataPath = datos;
		SystemInfo.deviceType = dispositivo;
		// A fixed seed, so Random gives the same sequence on every start.
		UnityEngine.Random.seed = 3;
		dibujado = "";
		textos.Clear();
		Engine.buildList = Escenas.Lista;
		// One frame after the load runs Start and OnGUI, so the first report already lists what
		// OnGUI drew.
		Engine.Load(0);
		Engine.Frame();
		Informar();
	}

	/// <summary>Runs one command; false on quit.</summary>
	public static bool Ejecutar(string linea) {
		string[] a = linea.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (a.Length == 0) return true;
		// resto keeps inner spaces, so "click Play Game" looks for a button labelled "Play Game".
		string resto = linea.Trim().Substring(a[0].Length).Trim();
		int frames = 1;
		try {
			switch (a[0]) {
				case "quit":
					return false;
				case "frames":
					frames = int.Parse(a[1]);
					break;
				case "click":
					if (a.Length == 3 && float.TryParse(a[1], out float x) && float.TryParse(a[2], out float y)) {
						GUI.click = new Vector2(x, y);
					} else {
						Drawn boton = GUI.drawn.FirstOrDefault(d => d.kind == "Button" && d.text == resto);
						if (boton == null) {
							Console.WriteLine("no button drawn: " + resto);
							return true;
						}
						// Clicks the button's centre: a button at (100, 200), sized 160 by 40, is
						// clicked at (180, 220). PressMouse(0) also makes GetMouseButtonDown(0)
						// true for that frame.
						GUI.click = new Vector2(boton.rect.x + boton.rect.width / 2f, boton.rect.y + boton.rect.height / 2f);
					}
					Input.PressMouse(0);
					break;
				case "type":
					GUI.typed = resto;
					break;
				case "key":
					// "key Space 3" holds Space for three frames and runs four. EndFrame counts
					// the key down to 0 after the third frame, and the fourth frame sees GetKeyUp.
					frames = a.Length > 2 ? int.Parse(a[2]) : 1;
					Input.PressKey(Enum.Parse<KeyCode>(a[1]), frames);
					frames++;
					break;
				case "mouse":
					Input.PressMouse(int.Parse(a[1]));
					break;
				case "tilt":
					// The tilt stays until the next tilt command, because EndFrame does not reset
					// it.
					Input.acceleration = new Vector3(float.Parse(a[1]), 0f, 0f);
					break;
				case "touch":
					var toque = new Touch { phase = Enum.Parse<TouchPhase>(a[1]), tapCount = int.Parse(a[2]), deltaPosition = new Vector2(float.Parse(a[3]), float.Parse(a[4])) };
					Input.SetTouches(Enumerable.Repeat(toque, a.Length > 5 ? int.Parse(a[5]) : 1).ToArray());
					break;
				case "press":
					GameObject objeto = GameObject.Find(resto);
					if (objeto == null) {
						Console.WriteLine("no active object: " + resto);
						return true;
					}
					Input.mouseDownOn = objeto;
					break;
				case "show":
					// show prints before the frame. After the switch, it goes on to run one frame
					// like any other command.
					Mostrar();
					break;
				default:
					Console.WriteLine("unknown command: " + linea.Trim());
					return true;
			}
		} catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException) {
			Console.WriteLine("bad command: " + linea.Trim());
			return true;
		}
		for (int i = 0; i < frames; i++) Engine.Frame();
		Informar();
		return true;
	}

	static void Informar() {
		string gui = string.Join("\n", GUI.drawn.Select(d => string.Format("  {0} \"{1}\" at ({2}, {3}, {4}, {5})", d.kind, d.text, d.rect.x, d.rect.y, d.rect.width, d.rect.height)));
		if (gui != dibujado) {
			dibujado = gui;
			Console.WriteLine(gui.Length == 0 ? "GUI: nothing" : "GUI:\n" + gui);
		}
		foreach (GameObject g in Engine.objects) {
			TextMesh t = g.GetComponent<TextMesh>();
			// Inactive objects are skipped and keep their remembered text, so when they reappear
			// they print only if the text changed.
			if (t == null || t.text == null || !g.activeInHierarchy) continue;
			if (!textos.TryGetValue(g.name, out string antes) || antes != t.text) Console.WriteLine("text " + g.name + ": " + t.text);
			textos[g.name] = t.text;
		}
	}

	static void Mostrar() {
		Console.WriteLine(string.Format("{0}: time {1:0.00}, timeScale {2}, {3}", Application.loadedLevelName, Time.time, Time.timeScale, Screen.orientation));
		foreach (GameObject g in Engine.objects.Where(o => o.activeInHierarchy)) {
			string estado = "";
			TextMesh texto = g.GetComponent<TextMesh>();
			if (texto) estado += " text \"" + texto.text + "\"";
			AudioSource audio = g.GetComponent<AudioSource>();
			if (audio && audio.isPlaying) estado += " playing " + audio.clip.name;
			Renderer renderer = g.GetComponent<Renderer>();
			if (renderer) estado += " offset " + renderer.material.mainTextureOffset;
			EstadoJuegoHM juego = g.GetComponent<EstadoJuegoHM>();
			if (juego) estado += " lives " + juego.lives;
			Animator animator = g.GetComponent<Animator>();
			// Only Animator parameters whose value is the boolean true are listed, by name.
			if (animator) estado += string.Concat(animator.parameters.Where(p => true.Equals(p.Value)).Select(p => " " + p.Key));
			Vector2 posicion = g.transform.position;
			Console.WriteLine("  " + g.name + " " + posicion + estado);
		}
	}
}
