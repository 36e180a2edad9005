// Stand-in for the Unity engine (UnityEngine): input, screen and device. The start presses keys for
// some frames, mouse buttons and touches for one frame, and sets the tilt.
using System.Collections.Generic;

namespace UnityEngine {

	public enum KeyCode { A, D, S, W, Space, UpArrow, DownArrow, LeftArrow, RightArrow }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public enum DeviceType { Unknown, Handheld, Console, Desktop }
	public enum ScreenOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight }

	public struct Touch {
		public TouchPhase phase;
		public int tapCount;
		public Vector2 deltaPosition;
	}

	public static class SystemInfo {
		public static DeviceType deviceType = DeviceType.Desktop;
	}

	public static class Screen {
		public static int width = 960;
		public static int height = 540;
		public static ScreenOrientation orientation;
	}

	public static class Input {
		static readonly Dictionary<KeyCode, int> held = new Dictionary<KeyCode, int>();
		static readonly HashSet<KeyCode> down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
		static readonly HashSet<int> mouse = new HashSet<int>();
		public static Touch[] touches = new Touch[0];
		public static Vector3 acceleration;
		/// <summary>The object that the player clicks in this frame: it gets OnMouseDown before Update.</summary>
		public static GameObject mouseDownOn;

		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		public static bool GetKey(KeyCode key) { return held.ContainsKey(key); }
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		/// <summary>True in the frame after the last one that the key was held.</summary>
		public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
		public static bool GetMouseButton(int button) { return mouse.Contains(button); }
		public static bool GetMouseButtonDown(int button) { return mouse.Contains(button); }
		/// <summary>"Vertical": up arrow or W is 1, down arrow or S is -1.</summary>
		public static float GetAxis(string axisName) {
			return (GetKey(KeyCode.UpArrow) || GetKey(KeyCode.W) ? 1f : 0f) - (GetKey(KeyCode.DownArrow) || GetKey(KeyCode.S) ? 1f : 0f);
		}

		public static void PressKey(KeyCode key, int frames) {
			held[key] = frames;
			down.Add(key);
		}
		public static void PressMouse(int button) { mouse.Add(button); }
		/// <summary>Touches for one frame; a touch that begins is also a left click, as in Unity.</summary>
		public static void SetTouches(Touch[] frameTouches) {
			touches = frameTouches;
			foreach (Touch t in touches) {
				if (t.phase == TouchPhase.Began) mouse.Add(0);
			}
		}

		internal static void EndFrame() {
			down.Clear();
			up.Clear();
			mouse.Clear();
			mouseDownOn = null;
			touches = new Touch[0];
			foreach (KeyCode key in new List<KeyCode>(held.Keys)) {
				if (--held[key] > 0) continue;
				held.Remove(key);
				up.Add(key);
			}
		}

		internal static void Clear() {
			EndFrame();
			held.Clear();
			up.Clear();
			acceleration = Vector3.zero;
		}
	}
}
