// Stand-in for the Unity Ads service (UnityEngine.Advertisements). There is no ad network here:
// nothing is supported, ready or showing, and Show shows nothing and reports a failed result.
using System;

namespace UnityEngine.Advertisements {

	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions {
		public bool pause;
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement {
		public static bool allowPrecache;
		public static bool isSupported { get { return false; } }
		public static bool isShowing { get { return false; } }
		public static void Initialize(string appId, bool testMode) { }
		public static bool isReady() { return false; }
		public static void Show(string zoneId, ShowOptions options) {
			if (options != null && options.resultCallback != null) options.resultCallback(ShowResult.Failed);
		}
	}
}
