using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Centro de mensajes del juego: los scripts se registran con el nombre de una notificación y la
/// reciben con SendMessage, con o sin el parámetro Notification. Los observadores destruidos (por
/// ejemplo al cambiar de escena) salen de la lista al publicar.
/// </summary>
public class NotificationCenter {

	private static NotificationCenter defaultCenter;
	// observadores registrados según el nombre de la notificación
	private Dictionary<string, List<Component>> notifications = new Dictionary<string, List<Component>>();

	public static NotificationCenter DefaultCenter () {
		if (defaultCenter == null) {
			defaultCenter = new NotificationCenter();
		}
		return defaultCenter;
	}

	public void AddObserver (Component observer, string name) {
		if (!notifications.ContainsKey(name)) {
			notifications[name] = new List<Component>();
		}
		if (!notifications[name].Contains(observer)) {
			notifications[name].Add(observer);
		}
	}

	public void PostNotification (Component aSender, string aName) {
		PostNotification(aSender, aName, null);
	}

	public void PostNotification (Component aSender, string aName, object aData) {
		List<Component> observers;
		if (!notifications.TryGetValue(aName, out observers)) {
			return;
		}
		observers.RemoveAll(observer => observer == null);
		Notification notification = new Notification(aSender, aName, aData);
		// se recorre una copia, porque un observador puede registrar otros al recibirla
		foreach (Component observer in observers.ToArray()) {
			observer.SendMessage(aName, notification, SendMessageOptions.DontRequireReceiver);
		}
	}
}
