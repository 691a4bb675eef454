/*
 * Appends a Japanese or English file name to url based on the system language, then downloads that
 * image at start. It shows the image at native size on the attached RawImage; a download error
 * leaves the image unchanged.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class ImageDownloaderLoc : MonoBehaviour {
  public string url;

  IEnumerator Start () {

    if(Application.systemLanguage == SystemLanguage.Japanese ){
      url += "ad01jp.jpg";
    }else{
      url += "ad01en.jpg";
    }

    WWW www = new WWW(url);
    yield return www;
    if (!string.IsNullOrEmpty(www.error)) yield break;

    RawImage rawImage = GetComponent<RawImage>();

    rawImage.texture = www.textureNonReadable;
    rawImage.SetNativeSize();
  }
}
