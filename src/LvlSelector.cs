using UnityEngine;

/// <summary>
/// Clickable level marker; posts its CourrentLvl number as LvlSelected when clicked.
/// </summary>
public class LvlSelector : MonoBehaviour {

	public int CourrentLvl;

	// Use this for initialization
	void Start () {
	
	}
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseDown() {

		NotificationCenter.DefaultCenter().PostNotification(this, "LvlSelected", CourrentLvl);
		
	}	
}
