/*
 * Coroutine that loads an image from the app's Android asset path, puts it on this object's
 * RawImage and then disposes of the loader.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class ViewBaseUpdator : MonoBehaviour {

    
    public IEnumerator UpdateMainView(string filename)
    {
        string filePath = string.Empty;
        filePath = "jar:file://" + Application.dataPath + "!/assets/" + filename;
        WWW file = new WWW(filePath);
        yield return file;
        gameObject.GetComponent<RawImage>().texture = file.textureNonReadable;
        file.Dispose();
    }
}
