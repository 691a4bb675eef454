/*
 * Handles taps on code-like puzzle parts: BtnPassTouched picks a case by the tag and reads the
 * part's index from its last digit. Most cases update the puzzle's state in GD, have
 * PartsViewMaker redraw the part with its new and old names, and check the state against the
 * answer. A solved puzzle goes through Resolve, which saves its flag and starts the matching
 * EventManager coroutine. The pencil case also takes items through ItemController and hands the
 * pencils back when their order is wrong.
 */
using UnityEngine;
using System.Collections;

//パスワード系のBtnをタッチするControllerはここから操作する
public class TouchPassController : MonoBehaviour
{
public Subroutine SR;
public LayerController LaC;
public ItemController ItC;
public DetailViewMaker DVM;
public PartsViewMaker PVM;
public EventManager EvM;
public TextMaker TxM;

    //アイテム欄の番号ごとの色えんぴつ
    static readonly string[] pencils = { "_pencil3", "_pencil5", "_pencil4", "_pencil6" };
    //13カード　一枚目に選んだカード
    private int d13Picked;

    public void BtnPassTouched(string tag) {

        // Counts every tap, including tags that no case matches.
        PlayerPrefs.SetInt ("touchCnt", (PlayerPrefs.GetInt("touchCnt") + 1));

        Debug.Log ("【BtnPassTouched】 : " + tag + " \n");

        // The tag's last character as a digit: d13shelf2 gives 2. Tags without a final digit give
        // a value no case uses, and an empty tag throws here.
        int i = tag[tag.Length - 1] - '0';
        int old;

        switch(tag){

        case "DontOpen":
            SR.PlaySE ("DontOpen");
            TxM.Text ("鍵がかかっている。", "It is locked.");
            break;

        //13カード　二枚選ぶと入れ替わる
        case "d13shelf0":
        case "d13shelf1":
        case "d13shelf2":
        case "d13shelf3":
            SR.PlaySE ("touchBtn");
            // The first tap only remembers the shelf; the second swaps the two. Example: d13Num
            // 0,1,2,3, tapping shelf0 then shelf2 gives 2,1,0,3.
            if (GD.d13TouchCnt == 0) {
                d13Picked = i;
                GD.d13TouchCnt = 1;
                break;
            }
            GD.d13TouchCnt = 0;
            old = GD.d13Num [d13Picked];
            GD.d13Num [d13Picked] = GD.d13Num [i];
            GD.d13Num [i] = old;
            // Picking the same shelf twice swaps it with itself, so nothing is redrawn. After the
            // swap, each slot holds the other's former value, which names the part to replace.
            if (i != d13Picked) {
                PVM.MakePartsView ("d13shelf" + d13Picked + GD.d13Num [d13Picked], "d13shelf" + d13Picked + old);
                PVM.MakePartsView ("d13shelf" + i + GD.d13Num [i], "d13shelf" + i + GD.d13Num [d13Picked]);
            }
            if (Digits (GD.d13Num, 4) == "0312") {
                Resolve ("13passResolve", EvM.Play13ShelfOpen ());
            }
            break;

        //11スライダー
        case "d11slider0":
        case "d11slider1":
        case "d11slider2":
        case "d11slider3":
            SR.PlaySE ("ButtonSlide");
            // Count 2 makes each slider flip between 0 and 1.
            if (CountUp (GD.d11SliderNum, i, 2, tag, GD.d11SliderCorrect)) {
                Resolve ("11sliderResolve", EvM.Play11SliderOpen ());
            }
            break;

        //10引き出しの数字ボタン
        case "d10numBtn0":
        case "d10numBtn1":
        case "d10numBtn2":
        case "d10numBtn3":
            StartCoroutine (EvM.PlayPushBtn (tag));
            SR.PlaySE ("ButtonPush");
            if (CountUp (GD.d10Num, i, 10, tag, GD.d10NumCorrect)) {
                Resolve ("10NumResolve", EvM.Play10DrawerOpen ());
            }
            break;

        //11形のボタン　0丸 1三角 2四角 3五角
        case "d11btnShape0":
        case "d11btnShape1":
        case "d11btnShape2":
            StartCoroutine (EvM.PlayPushBtn (tag));
            SR.PlaySE ("ButtonPush");
            if (CountUp (GD.d11ShapeNum, i, 4, tag, GD.d11ShapeCorrect)) {
                Resolve ("11ShapeResolve", EvM.Play11ShapeOpen ());
            }
            break;

        //10ベル　正解の数だけ鳴らしたら判定
        case "d10bell0":
        case "d10bell1":
        case "d10bell2":
        case "d10bell3":
            StartCoroutine (EvM.Play10bellBtn (tag));
            SR.PlaySE ("touchBell");
            // Taps are kept as a string of bell indexes. Once there are as many as the answer has,
            // a wrong string is cleared and counting starts again.
            GD.d10BellInput += i;
            GD.d10BellCnt++;
            if (GD.d10BellCnt == GD.d10BellCorrect.Length) {
                if (GD.d10BellInput == GD.d10BellCorrect) {
                    Resolve ("10bellResolve", EvM.Play10ShelfLOpen ());
                } else {
                    GD.d10BellInput = string.Empty;
                    GD.d10BellCnt = 0;
                }
            }
            break;

        //13ぬり絵　選んだ色えんぴつで塗る
        case "d13coloring0":
        case "d13coloring1":
        case "d13coloring2":
        case "d13coloring3":
            if (System.Array.IndexOf (pencils, GD.selectItem) < 0) {
                break;
            }
            SR.PlaySE ("ColoringDraw");
            old = GD.d13ColNum [i];
            // The pencil's item slot number becomes the area's colour, so the answer 3210 needs
            // slots 3, 2, 1 and 0 in areas 0 to 3.
            GD.d13ColNum [i] = GD.selectItemNum;
            PVM.MakePartsView (tag + GD.d13ColNum [i], tag + old);
            if (Digits (GD.d13ColNum, 4) == "3210") {
                Resolve ("13colorResolve", EvM.Play10Drawer1Open ());
            }
            break;

        //10ペンケース　消しゴムをセット
        case "d10erasor":
            if (SR.Item ("_erasor")) {
                ItC.ItemSetUsed (GD.selectItemNum);
                PlayerPrefs.SetInt ("10erasorSet", 1);
                PVM.MakePartsView ("d10pencilCaseE");
                SR.PlaySE ("setParts");
                CheckPencilCase ();
            }
            break;

        //10ペンケース　色えんぴつを入れる
        case "d10pencil":
            if (System.Array.IndexOf (pencils, GD.selectItem) >= 0 && GD.d10CaseInput.Length < 4) {
                // Stored as slot number plus 3, so slot 1 is stored as 4. GivePencilsBack
                // subtracts 3 to reach pencils[1] again.
                string c = (GD.selectItemNum + 3).ToString ();
                PVM.MakePartsView ("d10pencilCase" + GD.d10CaseInput.Length + c);
                GD.d10CaseInput += c;
                PlayerPrefs.SetString ("d10CaseInput", GD.d10CaseInput);
                ItC.ItemSetUsed (GD.selectItemNum);
                SR.PlaySE ("setParts");
                CheckPencilCase ();
            }
            break;

        //11ダイヤル
        case "d11dial0":
        case "d11dial1":
        case "d11dial2":
            SR.PlaySE ("DialRotate");
            if (CountUp (GD.d11DialNum, i, 10, tag, "745")) {
                Resolve ("11dialResolve", EvM.Play11DialOpen ());
            }
            break;
        }
    }

    //消しゴムと正しい順の色えんぴつで開く　違う順なら色えんぴつを戻す
    void CheckPencilCase () {
        // The eraser case calls this too, so the case opens on whichever comes last: the eraser or
        // the right order.
        if (GD.Yes ("10erasorSet") && GD.d10CaseInput == GD.d10CaseCorrect) {
            Resolve ("10caseResolve", EvM.Play10ShelfROpen ());
        } else if (GD.d10CaseInput.Length == 4 && GD.d10CaseInput != GD.d10CaseCorrect) {
            StartCoroutine (GivePencilsBack ());
        }
    }

    //四本目を見せてから色えんぴつを戻し、ペンケースを描き直す
    IEnumerator GivePencilsBack () {
        // Touches are blocked while the fourth pencil is shown and returned, so no tap changes the
        // case midway.
        LaC.SetTouchBlockButton (true);
        yield return new WaitForSeconds (0.6f);
        SR.PlaySE ("wrongSound");
        foreach (char c in GD.d10CaseInput) {
            ItC.ManageItem (pencils [c - '3']);
        }
        GD.d10CaseInput = string.Empty;
        PlayerPrefs.SetString ("d10CaseInput", GD.d10CaseInput);
        DVM.MakeDetailView ("d10pencilCase");
        LaC.SetTouchBlockButton (false);
    }

    //i番目の数字を一つ進めて描き直し、答えと比べる
    bool CountUp (int[] nums, int i, int count, string tag, string answer) {
        int old = nums [i];
        nums [i] = (old + 1) % count;
        PVM.MakePartsView (tag + nums [i], tag + old);
        return Digits (nums, answer.Length) == answer;
    }

    void Resolve (string flag, IEnumerator playEvent) {
        PlayerPrefs.SetInt (flag, 1);
        StartCoroutine (playEvent);
    }

    /// <summary>
    /// Joins the first count numbers. CountUp keeps its values below count, at most 10, so each of
    /// them adds one digit.
    /// </summary>
    static string Digits (int[] nums, int count) {
        return string.Concat (System.Linq.Enumerable.Take (nums, count));
    }
}
