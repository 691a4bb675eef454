/*
 * Drives the puzzle scenes through taps and checks the outcome. Each test may seed GD arrays or
 * save flags in PlayerPrefs, loads "1_main" and taps a sequence of buttons. It then checks GD
 * flags, the current view, which objects are shown, item sprites and the output log. Most puzzles
 * are checked one step before the solution and then on the solving tap. The last tests build a
 * detail view directly and replay a recorded playthrough from the top scene to the end.
 */
using UnityEngine;

// The puzzles of TouchPassController, the escape and the whole game, played by taps in the scenes that host/ builds.
public class PuzzleTests : GameTest
{
    /// <summary>
    /// Saved flags are set to 1 before the scene loads, so the scene starts with those items or
    /// puzzles already owned or solved.
    /// </summary>
    static void Play(string[] saved, params string[] taps)
    {
        foreach (string key in saved) PlayerPrefs.SetInt(key, 1);
        Load("1_main");
        Tap(taps);
    }

    /// <summary>
    /// Builds a tap list that presses the same button count times, for puzzles that need repeated
    /// presses.
    /// </summary>
    static string[] Times(int count, string tap) => Enumerable.Repeat(tap, count).ToArray();

    /// <summary>
    /// A solved puzzle is checked three ways: its flag is set, the view has switched and the reward
    /// item's button is shown.
    /// </summary>
    static void AssertSolved(string flag, string view, string item)
    {
        Assert.True(GD.Yes(flag), flag);
        Assert.Equal(view, GD.currViewName);
        Assert.True(Shown(item), item);
    }

    [Fact]
    public void DontOpenSaysLocked()
    {
        Play(new string[0], "d10shelfDoor_btn", "DontOpen_btn");
        Assert.Equal("It is locked.", Label);
        Assert.EndsWith("sound dontOpen1_04\n", output.ToString());
        // Both taps count, the one that opens the shelf door and the one on the locked button.
        Assert.Equal(2, PlayerPrefs.GetInt("touchCnt"));
    }

    [Fact]
    public void CardsSwapInPairsUntil0312()
    {
        Play(new string[0], "BtnLeft", "d13shelf_btn", "d13shelf0_btn", "d13shelf1_btn");
        // Tapping cards 0 then 1 swaps them, so {0,1,2,3} becomes {1,0,2,3}.
        Assert.Equal(new[] { 1, 0, 2, 3 }, GD.d13Num);
        Assert.True(Shown("d13shelf01") && Shown("d13shelf10") && !Shown("d13shelf00") && !Shown("d13shelf11"));
        Assert.False(GD.Yes("13passResolve"));

        // Traced: 0,1 swaps back to {0,1,2,3}, 1,3 gives {0,3,2,1} and 2,3 gives {0,3,1,2}, which
        // solves.
        Tap("d13shelf0_btn", "d13shelf1_btn", "d13shelf1_btn", "d13shelf3_btn", "d13shelf2_btn", "d13shelf3_btn");
        AssertSolved("13passResolve", "d13shelfOpen", "_pencil5_btn");
    }

    [Fact]
    public void SlidersToggleUntil1011()
    {
        Play(new string[0], "BtnRight", "d11slider_btn", "d11slider1_btn");
        Assert.True(Shown("d11slider11") && !Shown("d11slider10"));
        // Slider 1 toggles back to 0, then sliders 0 and 2 go to 1, giving 1010, one tap short of
        // 1011.
        Tap("d11slider1_btn", "d11slider0_btn", "d11slider2_btn");
        Assert.False(GD.Yes("11sliderResolve"));
        Tap("d11slider3_btn");
        AssertSolved("11sliderResolve", "d11sliderOpen", "_pencil6_btn");
    }

    [Fact]
    public void DrawerNumbersCountUpUntil3817()
    {
        // Seeded to 2816. Tapping digit 3 turns 6 into 7 and tapping digit 0 turns 2 into 3,
        // giving 3817.
        GD.d10Num[0] = 2; GD.d10Num[1] = 8; GD.d10Num[2] = 1; GD.d10Num[3] = 6;
        Play(new string[0], "d10drawer_btn", "d10numBtn_btn", "d10numBtn3_btn");
        Assert.True(Shown("d10numBtn37") && !Shown("d10numBtn36"));
        Assert.False(GD.Yes("10NumResolve"));
        // Host.Tap is used without frames, so the pressed image can be seen before the solve runs
        // on later frames.
        Host.Tap("d10numBtn0_btn");
        Assert.True(Shown("d10numBtn0"));
        RunFrames();
        AssertSolved("10NumResolve", "d10drawer0", "_pencil4_btn");
        // After the frames run, the pressed image for digit 0 is hidden again.
        Assert.False(Shown("d10numBtn0"));
    }

    [Fact]
    public void ShapesTurnRoundUntilTriangleSquarePentagon()
    {
        // Shape 0 wraps from 3 to 0 on the first tap, as d11btnShape00 shows, and reaches 1 on the
        // second tap, making 1,2,3.
        GD.d11ShapeNum[0] = 3; GD.d11ShapeNum[1] = 2; GD.d11ShapeNum[2] = 3;
        Play(new string[0], "BtnRight", "d11btnShape_btn", "d11btnShape0_btn");
        Assert.True(Shown("d11btnShape00"));
        Assert.False(GD.Yes("11ShapeResolve"));
        Tap("d11btnShape0_btn");
        AssertSolved("11ShapeResolve", "d11btnShapeOpen", "_pencil3_btn");
    }

    [Fact]
    public void BellsStartOverAfterAWrongTuneAndOpenOnTheRightOne()
    {
        // Eight presses of the same bell make a wrong tune, and the input string and counter are
        // reset.
        Play(new string[0], Times(8, "d10bell1_btn").Prepend("d10bell_btn").ToArray());
        Assert.Equal(("", 0), (GD.d10BellInput, GD.d10BellCnt));
        Assert.False(GD.Yes("10bellResolve"));

        // The right tune is read from GD.d10BellCorrect, so the test follows whatever sequence GD
        // holds.
        Tap(GD.d10BellCorrect.Select(c => "d10bell" + c + "_btn").ToArray());
        AssertSolved("10bellResolve", "d10shelfDoorL", "_erasor_btn");
    }

    [Fact]
    public void ColoringTakesTheSelectedPencilUntil3210()
    {
        // Seeded to 3,2,1,2. Colouring slot 3 with the item in slot 1 makes it 1, and the item in
        // slot 0 makes it 0, giving 3210.
        GD.d13ColNum[0] = 3; GD.d13ColNum[1] = 2; GD.d13ColNum[2] = 1; GD.d13ColNum[3] = 2;
        Play(new[] { "_pencil3", "_pencil5", "_dial" }, "BtnLeft", "d13coloringClose_btn", "d13coloring_btn", "d13coloring3_btn", "ItemBtn5", "d13coloring3_btn");
        // With the item in slot 5 selected, tapping the colouring leaves the value at 2.
        Assert.Equal(2, GD.d13ColNum[3]);
        Tap("ItemBtn1", "d13coloring3_btn");
        Assert.True(Shown("d13coloring31") && !Shown("d13coloring32"));
        Assert.False(GD.Yes("13colorResolve"));

        Tap("ItemBtn0", "d13coloring3_btn");
        AssertSolved("13colorResolve", "d10drawer1", "d10pencilCase_btn");
    }

    [Fact]
    public void PencilCaseGivesPencilsBackInAWrongOrderAndOpensWithEraserAnd6543()
    {
        Play(new[] { "_pencil3", "_pencil4", "_pencil5", "_pencil6", "_erasor", "13colorResolve" },
            "d10drawer_btn", "d10drawer1_btn", "d10pencilCase_btn", "ItemBtn0", "d10pencil_btn");
        // The first pencil put in is recorded as "3" in the saved input.
        Assert.Equal("3", PlayerPrefs.GetString("d10CaseInput"));
        Assert.True(Shown("d10pencilCase03"));
        Tap("ItemBtn1", "d10pencil_btn", "ItemBtn2", "d10pencil_btn", "ItemBtn3", "d10pencil_btn");
        Assert.Contains("sound blip1", output.ToString());
        Assert.Equal("", PlayerPrefs.GetString("d10CaseInput"));
        // After a wrong order the blip sounds, the input clears and all four pencils return to the
        // item bar in the order 3, 5, 4, 6.
        Assert.Equal(new[] { "_pencil3", "_pencil5", "_pencil4", "_pencil6" }, Enumerable.Range(0, 4).Select(i => Sprite("Item" + i)));
        Assert.DoesNotContain(Enumerable.Range(0, 4), n => "3456".Any(c => Shown("d10pencilCase" + n + c)));

        Tap("ItemBtn4", "d10erasor_btn");
        Assert.True(GD.Yes("10erasorSet") && Shown("d10pencilCaseE"));
        // Setting the eraser uses up the item in slot 4, so its sprite becomes "_blank".
        Assert.Equal("_blank", Sprite("Item4"));
        // Slots 3, 2, 1, 0 hold pencils 6, 4, 5, 3, so this order enters 6543.
        Tap("ItemBtn3", "d10pencil_btn", "ItemBtn2", "d10pencil_btn", "ItemBtn1", "d10pencil_btn", "ItemBtn0", "d10pencil_btn");
        AssertSolved("10caseResolve", "d10shelfDoorR", "_dial_btn");
    }

    [Fact]
    public void DialTurnsRoundUntil745()
    {
        // Seeded to 739. Dial 2 wraps from 9 to 0 and dial 1 goes from 3 to 4. Five more turns of
        // dial 2 reach 5, giving 745.
        GD.d11DialNum[0] = 7; GD.d11DialNum[1] = 3; GD.d11DialNum[2] = 9;
        Play(new[] { "11dialSet" }, "BtnRight", "d11dial_btn", "d11dial2_btn", "d11dial1_btn");
        Assert.Equal(new[] { 7, 4, 0 }, GD.d11DialNum);
        Assert.False(GD.Yes("11dialResolve"));
        Tap(Times(5, "d11dial2_btn"));
        AssertSolved("11dialResolve", "d11dialOpen", "_escKey_btn");
        // Once solved, tapping the dial returns to the dial view.
        Tap("d11dial_btn");
        Assert.Equal("d11dial", GD.currViewName);
    }

    [Fact]
    public void EscapeKeyOpensTheDoorFadesAndEnds()
    {
        // The door reports locked until the key in slot 5 is selected.
        Play(new[] { "_escKey" }, "BtnRight", "BtnRight", "d12door_btn", "d12doorOpen_btn");
        Assert.Equal("It is locked.", Label);
        Tap("ItemBtn5");
        Host.Tap("d12doorOpen_btn");
        // Twenty frames of 1/15 s is about 1.33 s, so the door image should be partway through its
        // fade.
        for (int i = 0; i < 20; i++) Engine.Frame(1f / 15);
        Assert.InRange(GameObject.Find("d12doorOpen1").GetComponent<CanvasGroup>().alpha, 0.01f, 0.99f);
        RunFrames();
        Assert.Equal(new[] { "3_End" }, Engine.LoadedScenes);
    }

    [Fact]
    public void DeskPartsViewLeavesJustItsTwoButtons()
    {
        Play(new[] { "10R_passResolve" });
        // The view is built directly on the controller, so the button base holds only what
        // MakeDetailViewParts leaves.
        GameObject.Find("Controllers").GetComponent<DetailViewPartsMaker>().MakeDetailViewParts("d10desk_R");
        RunFrames();
        var buttons = GameObject.Find(GD.currEachBtnBaseName).transform.Cast<Transform>().Select(t => t.gameObject.name);
        Assert.Equal(new[] { "d10desk_R_btn", "d10desk_L_btn" }, buttons);
    }

    [Fact]
    public void WholeGamePlaysFromAFirstStartToTheEnd()
    {
        Load("0_Top");
        // The taps come from tests/whole-game.txt, and the result must report 97 taps.
        Tap(File.ReadAllLines(Path.Combine(FindRoot(), "tests", "whole-game.txt")));
        Assert.Equal(new[] { "3_End" }, Engine.LoadedScenes);
        Assert.StartsWith("Tap　 97times", GameObject.Find("ResultLabel").GetComponent<UnityEngine.UI.Text>().text);
    }
}
