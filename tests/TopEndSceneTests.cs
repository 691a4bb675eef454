/*
 * Checks the top and end scenes: starting, sharing, the more-apps links, ad and key-visual images,
 * the preview slider, the localized title and the end result text. Tests load a scene, may set the
 * language or saved values first and tap buttons. They then read the scene objects, the list of
 * loaded scenes or the output log. One test serves the ad images from a local HttpListener by
 * pointing Scenes.AdBaseUrl at it for the duration of the load.
 */
using System.Net;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// What the top and end scenes do, played by taps in the scenes that host/ builds.
public class TopEndSceneTests : GameTest
{
    /// <summary>
    /// Reads the texture of the RawImage on the named object.
    /// </summary>
    static Texture Texture(string name) => GameObject.Find(name).GetComponent<RawImage>().texture;

    [Fact]
    public void StartLoadsTheMainScene()
    {
        Load("0_Top");
        Tap("BtnStart");
        Assert.Equal(new[] { "1_main" }, Engine.LoadedScenes);
    }

    [Fact]
    public void ShareFromTopSendsTheTopTextAndImage()
    {
        Load("0_Top");
        Tap("BtnShare");
        string text = GameObject.Find("Controllers").GetComponent<ClearDetailMaker>().StringTopShare();
        // The share URL is empty, and the text matches what ClearDetailMaker builds for the top
        // scene.
        Assert.Contains("share text: " + text + "\nshare url: \nshare image: ", output.ToString());
    }

    [Fact]
    public void MoreAppsOpenTheUrlsGdHolds()
    {
        GD.andThisAppUrl = "this";
        GD.andIcon0Url = "icon0"; GD.andIcon1Url = "icon1"; GD.andIcon2Url = "icon2"; GD.andIcon3Url = "icon3"; GD.andIcon4Url = "icon4";
        Load("0_Top");
        Tap("BtnSelfAd", "BtnNewAppIcon", "BtnIcon0", "BtnIcon1", "BtnIcon2", "BtnIcon3", "BtnIcon4");
        // The self-ad banner opens the icon0 URL, and the new-app icon opens GD.andThisAppUrl.
        Assert.Equal("open URL icon0\nopen URL this\nopen URL icon0\nopen URL icon1\nopen URL icon2\nopen URL icon3\nopen URL icon4\n", output.ToString());
    }

    [Theory]
    [InlineData("en-US", "ad01en")]
    [InlineData("ja-JP", "ad01jp")]
    public void AdImagesShowAtTheirOwnSizeByLanguage(string culture, string ad)
    {
        Language(culture);
        Load("0_Top");
        Assert.Equal((ad, 320, 50), (Texture("SelfAd").name, Texture("SelfAd").width, Texture("SelfAd").height));
        Assert.Equal(new Vector2(320f, 50f), GameObject.Find("SelfAd").GetComponent<RectTransform>().sizeDelta);
        Assert.Equal(new Vector2(57f, 57f), GameObject.Find("NewAppIcon").GetComponent<RectTransform>().sizeDelta);
    }

    [Fact]
    public void AdImagesLoadFromAnHttpServer()
    {
        // The listener answers exactly two requests, one per ad image, with files from stubs/ads
        // named by the request path.
        using var server = new HttpListener();
        server.Prefixes.Add("http://127.0.0.1:8719/");
        server.Start();
        string ads = Path.Combine(FindRoot(), "stubs", "ads");
        var serving = Task.Run(() =>
        {
            for (int i = 0; i < 2; i++)
            {
                var context = server.GetContext();
                byte[] body = File.ReadAllBytes(Path.Combine(ads, context.Request.Url.AbsolutePath.TrimStart('/')));
                context.Response.OutputStream.Write(body);
                context.Response.Close();
            }
        });
        string fileUrl = Scenes.AdBaseUrl;
        // The base URL is swapped for the load only and restored in finally, so other tests keep
        // the original.
        Scenes.AdBaseUrl = "http://127.0.0.1:8719/";
        try
        {
            Load("0_Top");
            // Polls at most 100 times at 20 ms each, about 2 s, running frames until the engine
            // stops being busy.
            for (int i = 0; i < 100 && Engine.Busy; i++) { Thread.Sleep(20); RunFrames(); }
        }
        finally
        {
            Scenes.AdBaseUrl = fileUrl;
        }
        // Waits up to 5 s for both requests to be served before checking the loaded sizes.
        Assert.True(SpinWait.SpinUntil(() => serving.IsCompleted, 5000));
        Assert.Equal((320, 50), (Texture("SelfAd").width, Texture("SelfAd").height));
        Assert.Equal((57, 57), (Texture("NewAppIcon").width, Texture("NewAppIcon").height));
    }

    [Fact]
    public void PreviewSlidesThePicturesRound()
    {
        Load("0_Top");
        Host.Tap("BtnPreviewRight");
        // After three frames the slide is in progress: the incoming picture sits between 1 and
        // 639, and the current picture has moved left.
        for (int i = 0; i < 3; i++) Engine.Frame(1f / 15);
        float x = GameObject.Find("MaskRight(Clone)").GetComponent<RectTransform>().anchoredPosition.x;
        Assert.InRange(x, 1f, 639f);
        Assert.True(GameObject.Find("MaskMain(Clone)").GetComponent<RectTransform>().anchoredPosition.x < 0f);
        RunFrames();
        Assert.False(Shown("MaskRight(Clone)") || Shown("MaskMain(Clone)"));
        Assert.Equal("12", Sprite("ImageMainFix"));

        // Going left from 12 cycles through 11, 10 and 13.
        foreach (string shown in new[] { "11", "10", "13" })
        {
            Tap("BtnPreviewLeft");
            Assert.Equal(shown, Sprite("ImageMainFix"));
        }
        Assert.False(Shown("MaskLeft(Clone)"));
    }

    [Theory]
    [InlineData("en-US", 40, "Escape Game", 40)]
    [InlineData("en-US", 0, "Escape Game", 0)]
    [InlineData("ja-JP", 40, "脱出ゲーム", 0)]
    public void TitleIsLocalizedAndKeyVisualShown(string culture, int fontSizeEnglish, string title, int fontSize)
    {
        Language(culture);
        Scenes.Register();
        SceneManager.LoadScene("0_Top");
        // One frame runs first so that Title exists before its fontSizeEnglish is changed. The
        // remaining frames then apply the localization.
        Engine.Frame(1f / 15);
        GameObject.Find("Title").GetComponent<TextLocalizer>().fontSizeEnglish = fontSizeEnglish;
        RunFrames();
        Text text = GameObject.Find("Title").GetComponent<Text>();
        // English uses fontSizeEnglish, so 40 gives 40 and 0 gives 0. Japanese gives 0 either way.
        Assert.Equal((title, fontSize), (text.text, text.fontSize));
        Assert.Equal(("twitterImg_s", 120), (Texture("KeyVisual").name, Texture("KeyVisual").width));
    }

    [Theory]
    [InlineData("en-US", "Tap　 12times, \nhint browsing　 1times, \nplaying time　 1h2min5s\ncleared!")]
    [InlineData("ja-JP", "タップ回数　12回\nヒント閲覧　1回\nプレイ時間　1時間2分5秒\nでクリアしました！")]
    public void EndShowsTheResultSharesItAndGoesBackToTop(string culture, string result)
    {
        Language(culture);
        PlayerPrefs.SetInt("touchCnt", 12);
        PlayerPrefs.SetInt("helpWatch", 1);
        // 3725 s is 3600 + 120 + 5, shown as 1h2min5s.
        PlayerPrefs.SetInt("totalSecond", 3725);
        Load("3_End");
        Assert.Equal(result, GameObject.Find("ResultLabel").GetComponent<Text>().text);

        Tap("BtnShare");
        string share = GameObject.Find("Controllers").GetComponent<ClearDetailMaker>().StringClearGameShare();
        Assert.Contains("share text: " + share + "\nshare url: \nshare image: ", output.ToString());
        Tap("BtnTop");
        Assert.Equal(new[] { "0_Top" }, Engine.LoadedScenes);
    }
}
