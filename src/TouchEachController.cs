/*
 * Handles taps passed in as tags, such as those from buttons that Subroutine builds with the Nom
 * flag. Each tap raises the touchCnt preference. A tag that names a pickup item saves that item's
 * flag, shows it enlarged, puts it in its slot and removes its scene object and button. Every
 * other tag opens the matching detail view.
 */
using UnityEngine;
using NendUnityPlugin.AD;
using UnityEngine.UI;

//すべてのBtnをタッチするControllerはここから操作する
public class TouchEachController : MonoBehaviour
{
public Subroutine SR;
public LayerController LaC;
public ItemController ItC;
public DetailViewMaker DVM;
public DetailViewPartsMaker DPM;
public TextMaker TxM;

    public void BtnEachTouched(string tag) {

        PlayerPrefs.SetInt ("touchCnt", (PlayerPrefs.GetInt("touchCnt") + 1));

        Debug.Log ("【BtnEachTouched】 : " + tag + " \n");

        switch(tag){

        //拡大アイテム
        case "_pencil5":
        case "_pencil6":
        case "_pencil3":
        case "_pencil4":
        case "_erasor":
        case "_dial":
        case "_escKey":

            // StartController checks a flag with the same name through GD.Yes to put the item back
            // on the next start.
            KeySaveItemShowAndSet (tag, "getMainParts");
            TxM.MakeItemText (tag);

            // Subroutine names each button as its tag plus _btn, so this removes the button that
            // was tapped.
            Destroy (GameObject.Find (tag + "_btn"));
            Resources.UnloadUnusedAssets ();
            break;

        //詳細ビュー
        default:
            DVM.MakeDetailView (tag);
            break;
        }
    }

    public void KeySaveItemShowAndSet (string keyword , string sound){
        //PlayerPrefsも忘れずにセーブする
        PlayerPrefs.SetInt(keyword, 1);

        SR.PlaySE (sound);
        LaC.ShowItemLarge ();

        ItC.ManageItem (keyword);

        // The scene object must be named exactly as the key and be active, because GameObject.Find
        // skips inactive objects.
        GameObject.Find (keyword).SetActive (false);
    }

    /// <summary>
    /// Works like KeySaveItemShowAndSet, but the caller gives the slot, atlas and sprite instead of
    /// using ManageItem's table, and no scene object is hidden.
    /// </summary>
    public void SaveKeyShowAndSetItem (string keyword , string sound , int ItemNum , string atlasNum , string itemName){
        //PlayerPrefsも忘れずにセーブする
        PlayerPrefs.SetInt(keyword, 1);

        SR.PlaySE (sound);
        LaC.ShowItemLarge ();

        ItC.SetItem (ItemNum, atlasNum , itemName);
    }
}
