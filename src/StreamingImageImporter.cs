/*
 * Loads the image file named by fileName from the app's assets once and shows it on this object's
 * RawImage.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class StreamingImageImporter : MonoBehaviour
{
   //最初に表示する画像ファイル名

     public string fileName;

    /// <summary>
    /// Unity runs an IEnumerator Start as a coroutine, so loading does not block startup.
    /// </summary>
    IEnumerator Start() 
    { 
        // Android の場合の StreamingAssets 内のファイルのパスを生成
        string filePath = string.Empty;
        filePath = "jar:file://" + Application.dataPath + "!/assets/" + fileName;

        // 生成した URL を渡して WWW クラスのインスタンスを作成
        WWW file = new WWW(filePath);
                
        // ファイルが読み込みが完了するまで待機
        yield return file;
        // ファイルが読み込み完了後に画像を描画
        gameObject.GetComponent<RawImage>().texture = file.textureNonReadable;
    }
}
