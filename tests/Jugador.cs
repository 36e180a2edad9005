using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the start as a player does: typed commands, and what the screen shows.</summary>
static class Jugador {

	static string datos;

	public static void Iniciar(DeviceType dispositivo = DeviceType.Desktop) {
		datos = Path.Combine(Path.GetTempPath(), "juegohm-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(datos);
		Juego.Iniciar(datos, dispositivo);
	}

	/// <summary>A new start with the same save file.</summary>
	public static void Reiniciar() { Juego.Iniciar(datos, SystemInfo.deviceType); }

	public static string Archivo { get { return Path.Combine(datos, "datos.dat"); } }

	/// <summary>A first start with the profile "Ana", then the commands.</summary>
	public static void ConPerfil(params string[] comandos) {
		Iniciar();
		Hacer("type Ana", "click Create Profile", "frames 1");
		Hacer(comandos);
	}

	/// <summary>Runs the commands; a click on a button that is not drawn fails the test.</summary>
	public static void Hacer(params string[] comandos) {
		foreach (string c in comandos) {
			if (c.StartsWith("click ") && !char.IsDigit(c[6])) Assert.True(Dibujado(c.Substring(6)), "no button " + c);
			Juego.Ejecutar(c);
		}
	}

	public static bool Dibujado(string texto) { return GUI.drawn.Any(d => d.text == texto); }
	public static string Texto(string objeto) { return GameObject.Find(objeto).GetComponent<TextMesh>().text; }
	public static Vector3 Posicion(string objeto) { return GameObject.Find(objeto).transform.position; }

	/// <summary>From the menu to a jump level, past the accelerometer warning and the start animation.</summary>
	public static void Saltar(string nivel) {
		if (nivel == "InfiniteJumpLvl") {
			Hacer("click Ana", "click Game Mode", "click Marathon", "click Jump", "frames 1");
		} else {
			Hacer("click Ana", "click Game Mode", "click History", "press " + nivel, "click Jugar", "frames 1");
		}
		Hacer("click Ready", "frames 40");
	}
}
