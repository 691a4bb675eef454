/*
 * Supplies static screen measurements and builds file URLs for bundled assets, for sizing and
 * loading the web view.
 */
using UnityEngine;

/// <summary>
/// Helper class provide many useful utility functions.
/// </summary>
public class UniWebViewHelper {
	/// Get the screen height.
	public static int screenHeight {
		get {
			return Screen.height;
		}
	}
	
	/// Get the screen width.
	public static int screenWidth {
		get {
			return Screen.width;
		}
	}
	
	/// Get the screen scale factor.
	public static int screenScale {
		get {
			// Always 1 here, whatever the device display.
			return 1;
		}
	}
	
	/// Return a fine url string for a path saved in StreamingAssets folder. The path is subfix of the whole url.
	public static string streamingAssetURLForPath(string path) {
		return "file:///android_asset/" + path;
	}

}
