/*
 * Runs the six item slots and the enlarged item view. Tapping a slot selects it or enlarges its
 * item, and tapping the enlarged image steps through that item's sprite frames and triggers puzzle
 * results. Other controllers place, blank and restore items through ManageItem, SetItem and
 * ItemSetUsed. Slot state lives in the GD arrays itmBtnFilled and itmBtnSelected, indexed 0 to 5,
 * plus GD.selectItem and GD.selectItemNum. Scene objects are looked up by the names "Item"+n and
 * "ItemBtn"+n.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;

public class ItemController : MonoBehaviour
{
public LayerController LaC;
public TextMaker TxM;
/// <summary>
/// This single enlarged image is shared by every item, and SetItem also writes to it, so placing an
/// item leaves that item showing here.
/// </summary>
[SerializeField]
private Image largeImg;
public Subroutine SR;

/// <summary>
/// Loading in Awake puts the _item01 sheet in place before Start methods run, such as
/// StartController.Start restoring slots through ManageItem.
/// </summary>
void Awake(){
SpriteSheetManager.Load("_item01");
    }

    /// <summary>
    /// The first tap on a filled slot selects it and a second tap on the same slot opens it
    /// enlarged. A tap on an empty slot changes nothing but still refreshes the item text from the
    /// slot's sprite name.
    /// </summary>
    public void itemBtnTouched (int number)
    {
        Image itemImage = GameObject.Find("Item" + number).GetComponent<Image> ();

        if (GD.itmBtnFilled [number] == 1 && GD.itmBtnSelected [number] == 0) {
            //未選択
            for (int i = 0; i <= 5; i++) {
                SetBtnUnSelected (i);
            }

            SetBtnSelected (number);
            SR.PlaySE ("touchIcon");
        } else if (GD.itmBtnFilled [number] == 1 && GD.itmBtnSelected [number] == 1) {
            //選択済
            largeImg.sprite = itemImage.sprite;
            LaC.ShowItemLarge ();
            SR.PlaySE ("touchIcon");
        }

        TxM.MakeItemText(itemImage.sprite.name);
    }

    /// <summary>
    /// Each tap on the enlarged image advances its sprite by one frame. The groups are separate if
    /// chains tested in order against the current name, and no group produces a name that a later
    /// group tests, so one tap moves at most one step. For example, _pencil6 goes to _pencil6_1,
    /// then _pencil6_2, then back to _pencil6 over three taps.
    /// </summary>
    public void itemLargeTouched (){
        Debug.Log ("＊itemLargeTouched＊ selectItem: " + GD.selectItem + " ＊＊");
        Debug.Log ("＊itemLargeTouched＊ largeImg : " + largeImg.sprite.name + " ＊＊");

        //各条件を満たしていたら切り替える
        if (GD.selectItem == "pencil" && largeImg.sprite.name == "paper0") {
            ManageItem ("book4PaperLettered");
            PlayerPrefs.SetInt ("book4PaperLettered", 1);
            Singleton<SoundPlayer>.instance.playSE("setParts");
        }



        //５Ｂ鉛筆の芯
        if (largeImg.sprite.name == "_pencil5") {
            SetLargeItemWithSound ("01", "_pencil5_1");
        } else if (largeImg.sprite.name == "_pencil5_1") {
            SetLargeItemWithSound ("01", "_pencil5_2");
        } else if (largeImg.sprite.name == "_pencil5_2") {
            SetLargeItemWithSound ("01", "_pencil5_3");
        } else if (largeImg.sprite.name == "_pencil5_3") {
            SetLargeItemWithSound ("01", "_pencil5_4");
        } else if (largeImg.sprite.name == "_pencil5_4") {
            SetLargeItemWithSound ("01", "_pencil5_5");
        } else if (largeImg.sprite.name == "_pencil5_5") {
            SetLargeItemWithSound ("01", "_pencil5");
        }


        //6H鉛筆の芯
        if (largeImg.sprite.name == "_pencil6") {
            SetLargeItemWithSound ("01", "_pencil6_1");
        }else if (largeImg.sprite.name == "_pencil6_1") {
            SetLargeItemWithSound ("01", "_pencil6_2");
        } else if (largeImg.sprite.name == "_pencil6_2") {
            SetLargeItemWithSound ("01", "_pencil6");
        } 


        //4B鉛筆の芯
        if (largeImg.sprite.name == "_pencil4") {
            SetLargeItemWithSound ("01", "_pencil4_1");
        }else if (largeImg.sprite.name == "_pencil4_1") {
            SetLargeItemWithSound ("01", "_pencil4");
        } 


        //3B鉛筆の芯
        if (largeImg.sprite.name == "_pencil3") {
            SetLargeItemWithSound ("01", "_pencil3_1");
        }else if (largeImg.sprite.name == "_pencil3_1") {
            SetLargeItemWithSound ("01", "_pencil3");
        } 

        //ペンライト
        if (largeImg.sprite.name == "penlight0") {
            SetLargeItemWithSound ("02", "penlight1");
            TxM.Text ("ん、光の感じがなにかおかしいな。");
        }else if (largeImg.sprite.name == "penlight1") {
            SetLargeItemWithSound ("02", "penlight0");
        } 

        //Book4
        if (largeImg.sprite.name == "book40") {
            SetLargeItemWithSound ("01", "book41");
        } else if (largeImg.sprite.name == "book41") {

            // Once book4PaperGot is set, the book shows book43 instead of book42, so the paper
            // comes out only once. The first pass runs book40, book41, book42, paper0; later
            // passes run book40, book41, book43, book40.
            if (GD.No ("book4PaperGot")) {
                SetLargeItemWithSound ("01", "book42");
            }else {
                SetLargeItemWithSound ("02", "book43");
            }
        } else if (largeImg.sprite.name == "book42") {
            TxM.Text ("紙が挟まっていたぞ。");

            // ManageItem has no case for this key, so the paper appears only in the enlarged view,
            // taken from atlas _item02, while the flag is stored.
            ManageItem ("book4PaperGot");
            PlayerPrefs.SetInt ("book4PaperGot", 1);
            largeImg.sprite = SpriteSheetManager.GetSpriteByName("_item02", "paper0");
        } else if (largeImg.sprite.name == "book43") {
            SetLargeItemWithSound ("01", "book40");
        }



        //Book2
        if (largeImg.sprite.name == "book20") {
            SetLargeItemWithSound ("01", "book21");
        }else if (largeImg.sprite.name == "book21") {
            SetLargeItemWithSound ("01", "book22");
        }else if (largeImg.sprite.name == "book22") {
            // The pattern appears only while the penlight is selected in its penlight0 frame;
            // otherwise the book wraps back to book20.
            if (GD.selectItem == "penlight0") {
                SetLargeItem ("01", "book23");
                TxM.Text ("光に反応して模様が浮かび上がって来たぞ！");
                SR.PlaySE("goodThing");
            } else {
                SetLargeItemWithSound ("01", "book20");
            }
        }else if (largeImg.sprite.name == "book23") {
            SetLargeItemWithSound ("01", "book20");
        } 


        //Book3
        if (largeImg.sprite.name == "book30") {
            SetLargeItemWithSound ("01", "book31");
        }else if (largeImg.sprite.name == "book31") {
            SetLargeItemWithSound ("01", "book32");
        }else if (largeImg.sprite.name == "book32") {
            SetLargeItemWithSound ("01", "book33");
        }else if (largeImg.sprite.name == "book33") {
            SetLargeItemWithSound ("01", "book34");
        }else if (largeImg.sprite.name == "book34") {
            SetLargeItemWithSound ("01", "book30");
        } 

    }

    /// <summary>
    /// Maps an item key to its fixed slot and loads its sprite from _item01; a key without a case
    /// leaves every slot unchanged. _dial and _escKey both use slot 5, so whichever is placed later
    /// is the one shown.
    /// </summary>
    public void ManageItem (string keyFlag) {
        switch (keyFlag) {
        case "_pencil3":
            SetItem (0, "01", keyFlag);
            break;
        case "_pencil4":
            SetItem (2, "01", keyFlag);
            break;
        case "_pencil5":
            SetItem (1, "01", keyFlag);
            break;
        case "_pencil6":
            SetItem (3, "01", keyFlag);
            break;
        case "_erasor":
            SetItem (4, "01", keyFlag);
            break;
        case "_dial":
            SetItem (5, "01", keyFlag);
            break;
        case "_escKey":
            SetItem (5, "01", keyFlag);
            break;
        }
    }

    /// <summary>
    /// Writes the sprite to both the slot and the enlarged image and marks the slot filled; the
    /// selection state is left as it was.
    /// </summary>
    public void SetItem (int number, string atlasNum, string image){
        Image img = GameObject.Find ("Item" + number).GetComponent<Image> ();

        img.sprite = SpriteSheetManager.GetSpriteByName("_item"+atlasNum, image);

        largeImg.sprite = SpriteSheetManager.GetSpriteByName("_item"+atlasNum, image);

        GD.itmBtnFilled [number] = 1;
    }

    public void SetLargeItemWithSound(string atlasNum, string image){
        Singleton<SoundPlayer>.instance.playSE("updateLargeIcon");
        largeImg.sprite = SpriteSheetManager.GetSpriteByName("_item"+atlasNum, image);
    }

    public void SetLargeItem (string atlasNum, string image){
        largeImg.sprite = SpriteSheetManager.GetSpriteByName("_item"+atlasNum, image);
    }

    /// <summary>
    /// Unlike SetItem, this changes only the slot's sprite and leaves the enlarged image and the
    /// filled flag untouched.
    /// </summary>
    public void UpdateItem (int number, string atlasNum, string image){
        String itemCollection = "_item" + atlasNum;
        Image img = GameObject.Find ("Item" + number).GetComponent<Image> ();

        img.sprite = SpriteSheetManager.GetSpriteByName(itemCollection, image);
    }

    /// <summary>
    /// Blanks a slot after its item is used. The filled flag is cleared after SetItem because
    /// SetItem sets it to 1, and the enlarged image also becomes _blank.
    /// </summary>
    public void ItemSetUsed(int number){
        SetItem (number, "01", "_blank");
        GD.itmBtnFilled [number] = 0;

        SetBtnUnSelected (number);
    }

    /// <summary>
    /// The common text is restored before the view is hidden, replacing the item text set when the
    /// slot was tapped.
    /// </summary>
    public void itemLargeCloseTouched (){
        TxM.MakeTextCommon ();
        Singleton<SoundPlayer>.instance.playSE("closeLargeIcon");
        LaC.HideItemLarge ();
    }

    private void SetBtnSelected (int number){
        //ここは選択した時
        Image btnImg = GameObject.Find ("ItemBtn" + number).GetComponent<Image> ();
        Image itemImg = GameObject.Find ("Item" + number).GetComponent<Image> ();

        // Full alpha shows the slot's highlight, and SetBtnUnSelected sets alpha 0 to hide it.
        btnImg.color = new Color (1f, 1f, 1f, 1f);
        GD.itmBtnSelected [number] = 1;
        // The selection is recorded by the slot's current sprite name, so a blanked slot reports
        // _blank.
        GD.selectItem = itemImg.sprite.name;
        GD.selectItemNum = number;
        Debug.Log ("SetBtnSelected : " + GD.selectItem + " \nSelectItemNum : "+ GD.selectItemNum);
    }

    public void SetBtnUnSelected (int number){
        //ここは選択を解除した時
        Image btnImg = GameObject.Find ("ItemBtn" + number).GetComponent<Image> ();

        // This clears GD.selectItem whichever slot is being unselected, while GD.selectItemNum
        // keeps its last value.
        float fadeAmount = 0f;
        btnImg.color = new Color (1f, 1f, 1f, fadeAmount);
        GD.itmBtnSelected [number] = 0;
        GD.selectItem = string.Empty;
    }

}
