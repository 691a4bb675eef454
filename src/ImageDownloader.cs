/*
 * Downloads the image at url when the component starts and shows it at native size on the attached
 * RawImage. A download error leaves the image untouched.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class ImageDownloader : MonoBehaviour {
  public string url;

  IEnumerator Start () {
    Debug.Log("＊＊ダウンロードスタート : " + url + " ＊＊");
    WWW www = new WWW(url);
    yield return www;
    if (!string.IsNullOrEmpty(www.error)) yield break;

    RawImage rawImage = GetComponent<RawImage>();

    rawImage.texture = www.textureNonReadable;
    rawImage.SetNativeSize();
  }
}
