/*
 * Plays the main scene as a player would. Each test may first write PlayerPrefs keys to stand for
 * a saved game, then loads a scene and taps buttons by name. Results are read from the objects
 * GameObject.Find still sees (inactive and destroyed ones are not found), from sprite and label
 * text, GD's static fields, PlayerPrefs, Engine.LoadedScenes and the captured console output.
 */
using UnityEngine;
using UnityEngine.UI;

// What the main scene does, played by taps in the scene that host/ builds.
public class MainSceneTests : GameTest
{
    /// <summary>
    /// The hotspots that must show whenever the first wall, view 10, is in front.
    /// </summary>
    static readonly string[] Room10 = { "d10shelfDoor_btn", "d10drawer_btn", "d10bell_btn", "d10picture_btn" };

    static void AssertRoom10()
    {
        // The background object named "10" shows the texture named "10" only when room 10 is the
        // current view.
        Assert.Equal("10", GameObject.Find("10").GetComponent<RawImage>().texture.name);
        Assert.All(Room10, b => Assert.True(Shown(b), b));
    }

    [Fact]
    public void FirstStartShowsRoom10HowToAndIntroAndCountsPlayTime()
    {
        Load("1_main");

        AssertRoom10();
        Assert.True(Shown("HowToPanel"));
        Assert.Equal("Let's search carefully", Label);
        Assert.Equal(1, PlayerPrefs.GetInt("continuePlay"));
        // 40 more frames add about 2.7 s of game time after those Load ran, and the saved total is
        // expected to be 2.
        for (int i = 0; i < 40; i++) Engine.Frame(1f / 15);
        Assert.Equal(2, PlayerPrefs.GetInt("totalSecond"));
    }

    [Fact]
    public void ContinueRestoresItemsUsedItemsSolvedStatesAndPlayTime()
    {
        // Written before Load, so the scene starts as a continued game instead of a first start.
        foreach (string key in new[] { "continuePlay", "_pencil3", "_pencil4", "_pencil5", "_erasor", "10erasorSet", "13passResolve" })
            PlayerPrefs.SetInt(key, 1);
        PlayerPrefs.SetString("d10CaseInput", "4");
        PlayerPrefs.SetInt("totalSecond", 100);

        Load("1_main");

        Assert.False(Shown("HowToPanel"));
        // Slots Item0 to Item4 and GD.itmBtnFilled must agree: 1 where a slot shows an item, 0
        // where it shows _blank.
        Assert.Equal(new[] { "_pencil3", "_blank", "_pencil4", "_blank", "_blank" }, Enumerable.Range(0, 5).Select(i => Sprite("Item" + i)));
        Assert.Equal(new[] { 1, 0, 1, 0, 0 }, GD.itmBtnFilled.Take(5));
        // At least 100, as the frames Load runs may already have added seconds to the restored
        // total.
        Assert.True(GD.playSecond >= 100);
        Tap("BtnLeft");
        // BtnLeft turns from wall 10 to wall 13, whose tiles must show once 13passResolve is set.
        Assert.True(Shown("13_13") && Shown("13_21") && Shown("13_32"));
    }

    [Fact]
    public void HomeThenStartAndResetBringRoom10Back()
    {
        Load("0_Top");
        // BtnHowToX closes the how-to panel a first start opens; BtnHome loads the top scene
        // without additive mode, so the main scene is gone.
        Tap("BtnStart", "BtnHowToX", "BtnMenu", "BtnHome");
        Assert.Equal(new[] { "0_Top" }, Engine.LoadedScenes);
        Tap("BtnStart");
        AssertRoom10();

        // A confirmed reset starts over as on a first start: room 10 again, with the how-to panel.
        Tap("BtnMenu", "BtnReset", "YES");
        AssertRoom10();
        Assert.True(Shown("HowToPanel"));
    }

    [Fact]
    public void LookAroundTurnsThroughTheFourWalls()
    {
        Load("1_main");
        var walls = new (string view, string[] shown)[]
        {
            ("11", new[] { "d11slider_btn", "d11dial_btn", "d11btnShape_btn", "11_slider00", "11_slider30" }),
            ("12", new[] { "d12door_btn" }),
            ("13", new[] { "d13shelf_btn", "d13coloringClose_btn", "13_00", "13_33" }),
            ("10", Room10),
        };
        // Four BtnRight taps go 11, 12, 13 and back to 10, checking GD.currViewName at each wall;
        // BtnLeft from 10 then goes to 13.
        foreach (var (view, shown) in walls)
        {
            Tap("BtnRight");
            Assert.Equal(view, GD.currViewName);
            Assert.All(shown, s => Assert.True(Shown(s), s));
        }
        Tap("BtnLeft");
        Assert.True(Shown("13") && !Shown("10"));
    }

    [Fact]
    public void DetailViewsLeadIntoEachOtherAndRevertGoesBack()
    {
        Load("1_main");
        Tap("d10drawer_btn");
        Assert.Equal("It's an antique drawer.", Label);
        // A detail view swaps BtnTurn for BtnRevert.
        Assert.True(Shown("BtnRevert") && !Shown("BtnTurn"));
        Tap("d10drawer2_btn", "d10drawerRet_btn", "d10numBtn_btn");
        Assert.True(Shown("d10numBtn") && Shown("d10numBtn00") && Shown("d10numBtn3_btn") && !Shown("d10drawer"));

        // Each BtnRevert goes back one level: from the number buttons to the drawer, then from the
        // drawer to room 10.
        Tap("BtnRevert");
        Assert.True(Shown("d10drawer") && Shown("d10numBtn_btn") && !Shown("d10numBtn"));
        Tap("BtnRevert");
        AssertRoom10();
        Assert.True(Shown("BtnTurn") && !Shown("BtnRevert"));
    }

    [Fact]
    public void PickingUpThePencilSavesAndShowsItAndPutsItIntoItsSlot()
    {
        PlayerPrefs.SetInt("13passResolve", 1);
        Load("1_main");
        // 13passResolve is set first, so the shelf can be opened to reach the pencil.
        Tap("BtnLeft", "d13shelf_btn", "d13shelfOpen_btn");
        Assert.Equal("There is a color pencil.", Label);

        Tap("_pencil5_btn");

        Assert.True(GD.Yes("_pencil5"));
        Assert.Equal("_pencil5", Sprite("ItemLarge"));
        Assert.Equal("_pencil5", Sprite("Item1"));
        // Both the pencil and its hotspot must be gone from the scene once it is picked up.
        Assert.False(Shown("_pencil5") || Shown("_pencil5_btn"));
        Assert.Contains("sound decision4", output.ToString());
    }

    [Fact]
    public void ItemBarSelectsEnlargesTurnsThePencilAndCloses()
    {
        PlayerPrefs.SetInt("_pencil5", 1);
        Load("1_main");
        // Slot 0 is empty, so tapping it selects nothing and opens no enlarged view; the pencil
        // lands in slot 1.
        Tap("ItemBtn0");
        Assert.Equal("", GD.selectItem);
        Assert.False(Shown("ItemLargeBack"));

        Tap("ItemBtn1");
        Assert.Equal("_pencil5", GD.selectItem);
        Assert.Equal(1f, GameObject.Find("ItemBtn1").GetComponent<Image>().color.a);
        // A second tap on the selected slot opens the enlarged view.
        Tap("ItemBtn1");
        Assert.True(Shown("ItemLargeBack"));
        // Each tap on ItemLarge turns the pencil one step; the sixth tap brings back the first
        // sprite.
        foreach (string turned in new[] { "_pencil5_1", "_pencil5_2", "_pencil5_3", "_pencil5_4", "_pencil5_5", "_pencil5" })
        {
            Tap("ItemLarge");
            Assert.Equal(turned, Sprite("ItemLarge"));
        }
        Tap("BtnItemLargeClose");
        Assert.False(Shown("ItemLargeBack"));
    }

    [Fact]
    public void DialDoorIsLockedUntilTheDialIsSet()
    {
        PlayerPrefs.SetInt("_dial", 1);
        Load("1_main");
        Tap("BtnRight", "d11dial_btn", "d11dialDoor_btn");
        Assert.Equal("It is locked.", Label);
        Assert.False(GD.Yes("11dialSet"));

        // Selecting the dial in slot 5, then tapping the door, uses it: the flag is set and the
        // slot shows _blank.
        Tap("ItemBtn5", "d11dialDoor_btn");

        Assert.True(GD.Yes("11dialSet"));
        Assert.Equal("_blank", Sprite("Item5"));
        Assert.True(Shown("d11dial0_btn") && Shown("d11dial1_btn") && Shown("d11dial2_btn") && !Shown("d11dialDoor_btn"));
    }

    [Fact]
    public void MenuOpensClosesHowToReviewAndHintDialog()
    {
        // Japanese, so the hint alert text below is the Japanese one; the review URL is set so its
        // opening can be seen in the output.
        Language("ja-JP");
        GD.andThisAppUrl = "market://details?id=game";
        Load("1_main");
        Tap("BtnHowToX", "BtnMenu");
        Assert.True(Shown("SetPanel"));
        Tap("BtnX");
        Assert.False(Shown("SetPanel"));
        Tap("BtnMenu", "BtnHowTo");
        Assert.True(Shown("HowToPanel") && !Shown("SetPanel"));
        Tap("BtnHowToX", "BtnMenu", "BtnReview");
        Assert.Contains("open URL market://details?id=game", output.ToString());

        Tap("BtnHint");
        Assert.Equal("\n短い動画を視聴してヒントを見ますか？", GameObject.Find("AlertText").GetComponent<Text>().text);
        Tap("NO");
        // NO leaves helpWatch at 0 and loads nothing; YES sets it to 1 and loads 2_WebView over
        // the main scene.
        Assert.Equal(0, PlayerPrefs.GetInt("helpWatch"));
        Assert.Equal(new[] { "1_main" }, Engine.LoadedScenes);
        Tap("BtnHint", "YES");
        Assert.Equal(1, PlayerPrefs.GetInt("helpWatch"));
        Assert.Equal(new[] { "1_main", "2_WebView" }, Engine.LoadedScenes);
        Assert.False(Shown("AlertView"));
    }

    [Fact]
    public void ResetAsksFirstAndHomeWaitsBeforeLeaving()
    {
        PlayerPrefs.SetInt("_dial", 1);
        Load("1_main");
        Tap("BtnMenu", "BtnReset");
        Assert.StartsWith("CONFIRM", GameObject.Find("AlertText").GetComponent<Text>().text);
        Tap("NO");
        Assert.True(GD.Yes("_dial"));
        Tap("BtnReset", "YES");
        Assert.False(GD.Yes("_dial"));
        Assert.Equal("_blank", Sprite("Item5"));

        Tap("BtnHowToX", "BtnMenu");
        // Host.Tap without RunFrames, so the two frames below can show that leaving waits; the
        // later RunFrames lets the load of 0_Top finish.
        Host.Tap("BtnHome");
        for (int i = 0; i < 2; i++) Engine.Frame(1f / 15);
        Assert.Equal(new[] { "1_main" }, Engine.LoadedScenes);
        RunFrames();
        Assert.Equal(new[] { "0_Top" }, Engine.LoadedScenes);
    }

    [Fact]
    public void ShareWhilePlayingSendsThePlayTextAndImage()
    {
        Load("1_main");
        Tap("BtnMenu", "BtnShare");

        string image = Path.Combine(Application.temporaryCachePath, "shareimage.png");
        string shared = output.ToString();
        // The expected text comes from the scene's own ClearDetailMaker; the shared image is the
        // StreamingAssets picture, so both must have the same byte count.
        Assert.Contains("share text: " + GameObject.Find("Controllers").GetComponent<ClearDetailMaker>().StringPlayGameShare() + "\n", shared);
        Assert.Contains("share image: " + image + " (" + new FileInfo(Path.Combine(Application.dataPath, "StreamingAssets", "twitterImg_s.jpg")).Length + " bytes)", shared);
    }

    [Theory]
    [InlineData(960, true)]
    [InlineData(1136, false)]
    public void AdBannerHidesOnShortScreens(int height, bool hidden)
    {
        // Screen.height is static, so the finally puts it back to 1136 even if Load throws,
        // keeping later tests unaffected.
        Screen.height = height;
        try
        {
            Load("1_main");
        }
        finally
        {
            Screen.height = 1136;
        }
        // At 960 the banner is paused and hidden, and MainPanel's top offset becomes 0; at 1136 it
        // keeps -100.
        Assert.Equal(hidden, output.ToString().Contains("ad banner paused\nad banner hidden\n"));
        Assert.Equal(hidden ? 0f : -100f, GameObject.Find("MainPanel").GetComponent<RectTransform>().offsetMax.y);
    }
}
