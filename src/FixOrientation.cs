using UnityEngine;

/// <summary>
/// Applies the chosen orientation in Awake so it is set before the scene's first frame.
/// </summary>
public class FixOrientation : MonoBehaviour {
	public ScreenOrientation Orientation;


	// Use this for initialization
	void Awake () {
		Screen.orientation = Orientation;
	}

}
