/*
 * Defines an inset value that compares by its four sides, and a message type that parses web view
 * URLs into scheme, path and query arguments. A message is parsed once in its constructor and is
 * then read only through its private-set properties.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Represent edge insets. Top, left, bottom, right. Negative value is supported and means back off from the edge of the screen.
/// 
/// The sytle is all copied from Apple's UIKit APIs.
/// 
/// http://developer.apple.com/library/ios/#documentation/uikit/reference/UIKitDataTypesReference/UIKitDataTypesReference/UIKitDataTypesReference.html#//apple_ref/c/tdef/UIEdgeInsets
/// </summary>
[System.Serializable]
public class UniWebViewEdgeInsets {
	/// Top of the inset.
	public int top;

	/// Left of the insset.
	public int left;

	/// Bottom of the inset.
	public int bottom;

	/// Right of the inset.
	public int right;
	
	/// <summary>
	/// Create a new instance of UniWebViewEdgeInsets.
	/// 
	/// This will create a new UIEdgeInsets instance in the native code too.
	/// </summary>
	/// <param name="aTop">Top of the inset.</param>
	/// <param name="aLeft">Left of the inset.</param>
	/// <param name="aBottom">Bottom of the inset.</param>
	/// <param name="aRight">Right of the inset.</param>
	public UniWebViewEdgeInsets(int aTop, int aLeft, int aBottom, int aRight){
		top = aTop;
		left = aLeft;
		bottom = aBottom;
		right = aRight;
	}

	/// <summary>
	/// Hashes the sum of the sides, so (1,2,3,4) and (4,3,2,1) share a hash; Equals still tells
	/// them apart.
	/// </summary>
	public override int GetHashCode()
	{
		return (top + left + bottom + right).GetHashCode();
	}
	
	public override bool Equals(object obj)
	{
		if ( obj == null || GetType() != obj.GetType()) {
			return false;
		}
		
		UniWebViewEdgeInsets insetObj = (UniWebViewEdgeInsets)obj;
		return (top == insetObj.top && left == insetObj.left && bottom == insetObj.bottom && right == insetObj.right);
	}
	
	/// <summary>
	/// Compares the four fields through Equals rather than by reference.
	/// </summary>
	public static bool operator == (UniWebViewEdgeInsets inset1, UniWebViewEdgeInsets inset2) {
		return Equals(inset1, inset2);
	}
	
	public static bool operator != (UniWebViewEdgeInsets inset1, UniWebViewEdgeInsets inset2) {
		return !Equals(inset1, inset2);
	}
}

public struct UniWebViewMessage {
	
	public string rawMessage { get; private set; }
	public string scheme { get; private set; }
	public string path { get; private set; }
	public Dictionary <string, string> args { get; private set; }
	
	public UniWebViewMessage (string rawMessage) {
		this.rawMessage = rawMessage;
		string[] urlSplit = rawMessage.Split(new string[]{"://"}, StringSplitOptions.None);
		if (urlSplit.Length >= 2) {
			scheme = urlSplit[0];
			string components = String.Empty;
			for (int i = 1; i < urlSplit.Length; i ++) {
				components += urlSplit[i];
			}
			
			// Only the text between the first and second '?' is read as the query; any later '?'
			// pieces are ignored.
			string[] pathAndQuery = components.Split(new char[]{ '?' });
			
			// Trailing slashes are trimmed, so "open/room//" becomes the path "open/room".
			path = pathAndQuery[0].TrimEnd(new char[]{'/'});
			
			args = new Dictionary<string, string>();
			if (pathAndQuery.Length > 1) {
				string[] argSplit = pathAndQuery[1].Split(new char[]{ '&' });
				foreach (string argPair in argSplit) {
					// Pairs without '=' such as "x" are skipped, only the text after the first '='
					// is kept, and a repeated key keeps its last value; "id=1&x&id=3" yields args
					// {id: "3"}.
					string[] pairSplit = argPair.Split(new char[]{ '=' });
					if (pairSplit.Length > 1) {
						args[pairSplit[0]] = WWW.UnEscapeURL(pairSplit[1]);
					}
				}
			}
		} else {
			// On this branch scheme, path and args stay null, so readers of the message should
			// check them.
			UnityEngine.Debug.LogError("Bad url scheme. Can not be parsed to UniWebViewMessage: " + rawMessage);
		}
	}
}
