/*
 * Tests pieces of the game on their own, without loading a scene: the sound player, the sprite
 * sheets, GD.ResetData, URL parsing and edge insets of the web view, the play-time text and the
 * view image loader. They build GameObjects or call static members directly, with the fresh
 * PlayerPrefs and language GameTest sets up.
 */
using UnityEngine;
using UnityEngine.UI;

// The parts that need no scene.
public class PartsTests : GameTest
{
    [Fact]
    public void SoundPlayerPlaysKnownNamesLoadingEachClipOnce()
    {
        // The clip is copied into a temporary data folder and dataPath is pointed there, so it can
        // be deleted without touching the project's Assets.
        string data = Directory.CreateTempSubdirectory().FullName;
        Directory.CreateDirectory(Path.Combine(data, "Resources", "Sound"));
        string clip = Path.Combine(data, "Resources", "Sound", "ClickSnapSingle.wav");
        File.Copy(Path.Combine(Application.dataPath, "Resources", "Sound", "ClickSnapSingle.wav"), clip);
        Application.dataPath = data;
        var player = new SoundPlayer();

        // Stopping with nothing playing still gives true; an unknown name gives false and writes
        // nothing.
        Assert.True(player.stopSE());
        Assert.False(player.playSE("noSuchSound"));
        Assert.Equal("", output.ToString());
        Assert.True(player.playSE("turnSound"));
        // The clip file is gone, yet the second play still succeeds, so the first play must have
        // kept the loaded clip.
        File.Delete(clip);
        Assert.True(player.playSE("turnSound"));
        Assert.Equal("sound ClickSnapSingle\nsound ClickSnapSingle\n", output.ToString());
    }

    [Fact]
    public void SpriteSheetManagerFindsSpritesOfLoadedSheetsOnly()
    {
        // A sheet that is not loaded finds nothing; after Load, lookups go by sprite name, and a
        // name the sheet lacks gives null.
        Assert.Null(SpriteSheetManager.GetSpriteByName("_item02", "_pencil5"));
        SpriteSheetManager.Load("_item01");
        Assert.Equal("_pencil5", SpriteSheetManager.GetSpriteByName("_item01", "_pencil5").name);
        Assert.Null(SpriteSheetManager.GetSpriteByName("_item01", "paper0"));
    }

    [Fact]
    public void ResetDataWipesFlagsAndRestoresPuzzles()
    {
        PlayerPrefs.SetInt("13passResolve", 1);
        PlayerPrefs.SetInt("stored2", 2);
        Assert.True(GD.Yes("13passResolve"));
        // A stored 2 counts as neither Yes nor No.
        Assert.False(GD.Yes("stored2") || GD.No("stored2"));
        GD.d13Num[1] = 3; GD.d13ColNum[4] = 0; GD.d11SliderNum[2] = 1; GD.d11ShapeNum[1] = 2; GD.d10CaseNum[4] = 6; GD.d11DialNum[0] = 7;
        GD.selectItem = "_dial";

        GD.ResetData();

        Assert.True(GD.No("13passResolve") && GD.No("stored2"));
        Assert.Equal(new[] { 0, 1, 2, 3 }, GD.d13Num);
        Assert.Equal(new[] { 0, 1, 2, 3, 4 }, GD.d13ColNum);
        Assert.All(new[] { GD.d11SliderNum, GD.d11ShapeNum, GD.d10BellNum, GD.d10CaseNum, GD.d11DialNum }, a => Assert.All(a, n => Assert.Equal(0, n)));
        Assert.Equal("", GD.selectItem);
    }

    [Fact]
    public void UniWebViewMessageParsesUrls()
    {
        // "room//" loses its trailing slashes, "x" has no value and is dropped, the later id=3
        // replaces id=1, and both %20 and + decode to spaces.
        var message = new UniWebViewMessage("app://open/room//?id=1&x&name=a%20b+c&id=3");
        Assert.Equal("app", message.scheme);
        Assert.Equal("open/room", message.path);
        Assert.Equal(new Dictionary<string, string> { ["id"] = "3", ["name"] = "a b c" }, message.args);

        // Text without a scheme leaves all three fields null.
        var bad = new UniWebViewMessage("no scheme here");
        Assert.Null(bad.scheme);
        Assert.Null(bad.path);
        Assert.Null(bad.args);

        Assert.True(new UniWebViewEdgeInsets(1, 2, 3, 4) == new UniWebViewEdgeInsets(1, 2, 3, 4));
        Assert.True(new UniWebViewEdgeInsets(1, 2, 3, 4) != new UniWebViewEdgeInsets(4, 3, 2, 1));
        UniWebViewEdgeInsets none = null;
        // Comparing null with == and != must not throw; null equals null and differs from any
        // inset.
        Assert.True(none == null && none != new UniWebViewEdgeInsets(1, 2, 3, 4));
        Assert.Equal("file:///android_asset/hint.html", UniWebViewHelper.streamingAssetURLForPath("hint.html"));
    }

    [Theory]
    [InlineData("en-US", 42, "42s")]
    [InlineData("en-US", 125, "2min5s")]
    [InlineData("en-US", 3725, "1h2min5s")]
    [InlineData("en-US", 90061, "1d 1h1min1s")]
    [InlineData("ja-JP", 42, "42秒")]
    [InlineData("ja-JP", 90061, "1日 1時間1分1秒")]
    public void StringPlayTimeSplitsSecondsByLanguage(string culture, int seconds, string expected)
    {
        Language(culture);
        PlayerPrefs.SetInt("totalSecond", seconds);
        // The time is read from the saved totalSecond, not from the component's own state.
        Assert.Equal(expected, new GameObject("Clear").AddComponent<ClearDetailMaker>().StringPlayTime());
    }

    [Fact]
    public void ViewBaseUpdatorShowsTheStreamingAssetsImage()
    {
        var view = new GameObject("View");
        var image = view.AddComponent<RawImage>();
        var updator = view.AddComponent<ViewBaseUpdator>();

        // Started by hand, with RunFrames running until the coroutine finishes; the texture takes
        // the file's name without extension and its 120 by 63 size.
        updator.StartCoroutine(updator.UpdateMainView("twitterImg_s.jpg"));
        RunFrames();

        Assert.Equal(("twitterImg_s", 120, 63), (image.texture.name, image.texture.width, image.texture.height));
    }
}
