/*
 * Keeps one scene-persistent object that holds the profile, language, lives, best scores and
 * highest level, and stores them in a binary file under persistentDataPath. Start registers for
 * the gameplay notifications and then loads the file. Each handler changes a value and saves at
 * once, so the file follows play event by event. Update runs a 180 second countdown that adds and
 * saves a life. Deserialization goes through a binder that accepts only DatosaGuardar.
 */
using UnityEngine;
using System;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using UnityEngine.Advertisements;

// Creando archivo.
[Serializable]
class DatosaGuardar {
	
	/// <summary>
	/// Mirrors the persisted fields of EstadoJuegoHM. Guardar, Cargar and Borrar copy it field by
	/// field, so any new saved value must be added here and in all three methods.
	/// </summary>
	public string playerProfile;
	public string selectedLanguage;

	public int lives;
	public int maxScoreRun;
	public int maxScoreJump;
	
	public int puntuacionMaximaTotal;
	public int lvlMax;

}

// Solo permite deserializar los datos de guardado.
sealed class DatosaGuardarBinder : SerializationBinder {

	/// <summary>
	/// BinaryFormatter calls this for the types it reads. Any full name other than DatosaGuardar
	/// makes Deserialize throw, and the assembly name is not checked.
	/// </summary>
	public override Type BindToType(string assemblyName, string typeName) {
		if (typeName == typeof(DatosaGuardar).FullName) {
			return typeof(DatosaGuardar);
		}
		throw new SerializationException("Tipo no permitido: " + typeName);
	}
}

public class EstadoJuegoHM : MonoBehaviour {

	/// <summary>
	/// Set by the first Awake. Other components reach the shared state through it, so it is null
	/// until that Awake has run.
	/// </summary>
	public	static EstadoJuegoHM estadoJuegoHM;
	/// <summary>
	/// Cargar sets this to true only when the loaded profile is the literal "User", which is the
	/// value Borrar writes.
	/// </summary>
	public	bool PlayerProfileIsRequired;
	public string playerProfile;
	public string selectedLanguage = "English";

	public int lives = 5;
	public int maxScoreRun;
	public int maxScoreJump;
	public int puntuacionMaximaTotal;
	public int lvlMax;

	public	DeviceType CourrentDeviceType;
	/// <summary>
	/// Time.time when the life countdown last restarted; it is zero until StartCountToLive runs.
	/// </summary>
	float timeVida;
	/// <summary>
	/// Seconds until the next life. For example, a countdown started at 100 s gives 180 - (250 -
	/// 100) = 30 at 250 s.
	/// </summary>
	public	float timeLeft;
	public	DateTime timeToLive;
	private	string rutaArchivo;
	private	bool counterWasStared = true;
	private	bool liveAdded = false;

	public	DateTime CourrentTimeDate;
	private	DateTime TimeWhenLosseLive;

	void Awake() {
		
		if (Advertisement.isSupported) {
			Advertisement.allowPrecache = true;
			Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID", false);
		} else {
			Debug.Log ("Platform not supported");
		}

		// Guardar, Cargar and Borrar all use this path, so Awake must run before any of them.
		rutaArchivo = Application.persistentDataPath + "/datos.dat";
		
		// Make EstadoJuegoHM persistent between scenes.
		if (estadoJuegoHM == null) {
			// The first instance becomes the singleton and survives scene loads. Any later copy,
			// such as one created by reloading its scene, destroys itself.
			estadoJuegoHM = this;
			DontDestroyOnLoad(gameObject);
		} else if (estadoJuegoHM != this) {
			Destroy(gameObject);
		}
		
	}		
			     
	void Start () {
		
		// Each registered name matches a handler method of the same name below.
		NotificationCenter.DefaultCenter().AddObserver(this, "PuntosGanados");
		NotificationCenter.DefaultCenter().AddObserver(this, "nuevonivel");
		NotificationCenter.DefaultCenter().AddObserver(this, "PersonajeHaMuerto");
		
		CourrentDeviceType = SystemInfo.deviceType;
		CourrentTimeDate = DateTime.Now;
		
		// Cargar al final: un archivo que no se puede leer lanza una excepción, y no debe dejar
		// sin registrar los observadores ni el tipo de dispositivo.
		Cargar();
	}

	void Update() {

		timeLeft = 180 - (Time.time - timeVida);

		// Once more than 180 s pass, a life is added and saved, and the countdown restarts from
		// the current time.
		if (Time.time - timeVida > 180) {

			lives++;
			LiveAdded();
			Guardar();

		}		

	}

	void LiveAdded() {

		StartCountToLive();

	}

	void StartCountToLive() {
		timeVida = Time.time;
		counterWasStared = true;		
	}

	void PersonajeHaMuerto(Notification notificacion) {
		// The lost life is written to disk right away, so quitting after a death keeps the loss.
		lives--;
		Guardar();
		if (!counterWasStared) {
			StartCountToLive();
		}
	}

	void nuevonivel(Notification notificacion){
		// The notification data must be a boxed int or the cast throws. Only a higher level raises
		// lvlMax, but the file is saved either way.
		int NuevoNivel = (int)notificacion.data;
		if (NuevoNivel > lvlMax){
			lvlMax = NuevoNivel;
		}
		Guardar();
	}

	void PuntosGanados(Notification notificacion){
		// Keeps the highest total seen. The save runs even when the score is not a new record.
		int NuevaPuntuacion = (int)notificacion.data;
		if (NuevaPuntuacion > puntuacionMaximaTotal){
			puntuacionMaximaTotal = NuevaPuntuacion;
		}
		Guardar();
	}
	
	/// <summary>
	/// Overwrites the save file with the current field values; File.Create truncates any existing
	/// file.
	/// </summary>
	public void Guardar() {
		
		// Serializar (Crear el archivo).
		BinaryFormatter bf = new BinaryFormatter();
		FileStream archivo = File.Create(rutaArchivo);
		
		DatosaGuardar datos = new DatosaGuardar();

		datos.playerProfile = playerProfile;
		datos.selectedLanguage = selectedLanguage;

		datos.lives = lives;
		datos.maxScoreRun = maxScoreRun;
		datos.maxScoreJump = maxScoreJump;
		
		datos.puntuacionMaximaTotal = puntuacionMaximaTotal;
		datos.lvlMax = lvlMax;

		bf.Serialize(archivo, datos);
		archivo.Close();
	}

	public void Cargar() {
		// Comprobar que existe un archivo de guardado previo.
		if (File.Exists(rutaArchivo)) {
			// Leer y guardar como datos serializados.
			BinaryFormatter bf = new BinaryFormatter();
			bf.Binder = new DatosaGuardarBinder();
			FileStream archivo = File.Open(rutaArchivo, FileMode.Open);
			DatosaGuardar datos;
			// The finally block closes the stream even when the data cannot be read. The exception
			// still reaches the caller, so the fields below stay unchanged.
			try {
				datos = (DatosaGuardar) bf.Deserialize(archivo);
			} finally {
				archivo.Close();
			}
			// Aplicar los datos.
			playerProfile = datos.playerProfile;
			selectedLanguage = datos.selectedLanguage;

			lives = datos.lives;
			maxScoreRun = datos.maxScoreRun;
			maxScoreJump = datos.maxScoreJump;

			puntuacionMaximaTotal = datos.puntuacionMaximaTotal;
			lvlMax = datos.lvlMax;

			if (playerProfile == "User"){
				PlayerProfileIsRequired = true;
			}else {
				PlayerProfileIsRequired = false;
			}
		} else {
			// With no file, only the best total score is reset. The other fields keep their
			// inspector or default values, for example lives stays at 5.
			puntuacionMaximaTotal = 0;
		}
	}
	/// <summary>
	/// Writes default values to the file and then reloads them, so the fields match the file.
	/// Because the profile becomes "User", Cargar sets PlayerProfileIsRequired to true.
	/// </summary>
	public void Borrar() {
		// Serializar (Crear el archivo).
		BinaryFormatter bf = new BinaryFormatter();
		FileStream archivo = File.Create(rutaArchivo);
		DatosaGuardar datos = new DatosaGuardar();

		datos.playerProfile = "User";
		datos.selectedLanguage = "English";

		datos.lives = 5;
		datos.maxScoreRun = 0;
		datos.maxScoreJump = 0;

		datos.puntuacionMaximaTotal = 0;
		datos.lvlMax = 0;

		bf.Serialize(archivo, datos);
		archivo.Close();

		Cargar();
	}
}
