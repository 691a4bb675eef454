/*
 * Shares a text and an image through SocialConnector from three buttons that differ only in where
 * the text comes from. Share reads the image from the streaming assets folder with WWW, writes the
 * bytes to shareimage.png in the temporary cache folder, and passes that file path along with an
 * empty URL.
 */
using UnityEngine;
using System.Collections;
using SocialConnector;

public class SnsController : MonoBehaviour {
    public ClearDetailMaker CdM;

    public void BtnShareAtTopPageClicked (){
        Singleton<SoundPlayer>.instance.playSE ("commonBtn");

        StartCoroutine(Share(CdM.StringTopShare(), string.Empty, Application.streamingAssetsPath + GD.twPicturePass));
    }
    public void BtnShareAtGamePlayingClicked (){
        Debug.Log ("＊＊CdM.StringPlayGameShare: " + CdM.StringPlayGameShare () + " ＊＊");
        Singleton<SoundPlayer>.instance.playSE ("commonBtn");
        StartCoroutine(Share(CdM.StringPlayGameShare(), string.Empty, Application.streamingAssetsPath + GD.twPicturePass));
    }

    public void BtnShareAtGameClearClicked (){
        Debug.Log ("＊＊GD.strShareClearStageResult: " + GD.strShareClearGameResult + " ＊＊");
        Singleton<SoundPlayer>.instance.playSE ("commonBtn");
        StartCoroutine(Share(GD.strShareClearGameResult, string.Empty, Application.streamingAssetsPath + GD.twPicturePass));
    }

    private IEnumerator Share(string text, string url, string streamAssetsImagePath)
    {
        // WWW is used because on Android the streaming assets sit inside the app package, while
        // the share call needs an ordinary file path.
        WWW www = new WWW(streamAssetsImagePath);
        yield return www;
        string imagePath = Application.temporaryCachePath + "/shareimage.png";
        // Every share overwrites the same cache file.
        System.IO.File.WriteAllBytes(imagePath, www.bytes);
        SocialConnector.SocialConnector.Share(text, url, imagePath);
    }

}
