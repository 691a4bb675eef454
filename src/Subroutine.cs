/*
 * Builds the main view and its buttons, and offers small helpers for sound and item checks.
 * UpdateMainView creates a parts base and a button base named from the image name plus touchCnt,
 * records those names and the current view name in GD, and starts UpdateView. UpdateView loads the
 * image, parents the bases under the new view and then destroys the previous view. MakeButton,
 * MakeButton2 and the destroy helpers find the bases by the recorded names, so they act on
 * whichever view was built last.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using NendUnityPlugin.AD;
using UniRx.Triggers;
using System.Collections;
using System.Collections.Generic;

public class Subroutine : MonoBehaviour {
public TouchEachController TEC;
public TouchPassController TPC;
public LayerController LaC;
public GameObject ButtonFlex;
public GameObject MainViewBase;
public GameObject BaseObject;
public GameObject MainView;
public GameObject MainViewBaseBehind;
private CanvasGroup MainViewGroup;

    public void DestroyChild() {
        DestroyAllBtn ();
        DestroyAllParts ();
    }

    //今のEachBtnBaseの下のボタンを消去
    public void DestroyAllBtn() {
        foreach (Transform child in GameObject.Find (GD.currEachBtnBaseName).transform) {
            Destroy (child.gameObject);
        }
    }

    //今のPartsBaseの下のパーツを消去
    public void DestroyAllParts() {
        foreach (Transform child in GameObject.Find (GD.currPartsBaseName).transform) {
            Destroy (child.gameObject);
        }
    }

    /// <summary>
    /// Takes two corners instead of a size: x=100, y=200, x1=300, y1=260 gives a 200 by 60 button
    /// at (100, 200).
    /// </summary>
    public void MakeButton2 (string flag , float x, float y , float x1 , float y1 , string tag){
        Resources.UnloadUnusedAssets ();
        GameObject button = Instantiate (ButtonFlex);
        button.name = tag + "_btn";

        RectTransform buttonRT = button.GetComponent<RectTransform> ();

        float width = x1 - x;
        float height = y1 - y;

        buttonRT.sizeDelta = new Vector2 (width, height);

        // ここでボタンの位置を指定します。
        buttonRT.position = new Vector3 (x, y, 0);

        //EachBtnBaseの子に設定
        GameObject parent = GameObject.Find (GD.currEachBtnBaseName);

        // Because worldPositionStays is false, the position set while the button sat at the root
        // becomes its local position under the base.
        button.transform.SetParent (parent.transform, false);

        Debug.Log ("MakeButton2 tag name : " + tag + " \n");

        // ボタンを押した時のリスナー登録
        Button btn = button.GetComponent<Button>();

        // A flag other than Nom or Pass leaves the button without a listener, and each lambda
        // keeps this call's tag.
        switch (flag) {

        case "Nom":
            btn.onClick.AddListener(() =>{
                TEC.BtnEachTouched (tag);
            });
            break;
        
        case "Pass":
            btn.onClick.AddListener(() =>{
                TPC.BtnPassTouched (tag);
            });
            break;
        }
    }

	 /// <summary>
	 /// Works like MakeButton2 but takes width and height directly and does not unload unused
	 /// assets.
	 /// </summary>
	 public void MakeButton (string flag ,float x, float y , float width , float height , string tag) {
		GameObject button = Instantiate (ButtonFlex);

        button.name = tag + "_btn";
		RectTransform buttonRT = button.GetComponent<RectTransform> ();

		buttonRT.sizeDelta = new Vector2(width , height);
		buttonRT.position = new Vector3 (x,y,0);

        //EachBtnBaseの子に設定
        GameObject parent = GameObject.Find (GD.currEachBtnBaseName);

		button.transform.SetParent(parent.transform,false);

        // ボタンを押した時のリスナー登録
		Button btn = button.GetComponent<Button>();

        switch (flag) {
        
        case "Nom":
            btn.onClick.AddListener(() =>{
                TEC.BtnEachTouched (tag);
            });
            break;

        case "Pass":
            btn.onClick.AddListener(() =>{
                TPC.BtnPassTouched (tag);
            });
            break;
        }
	}

	//画像と親を設定するメソッド
	public void UpdateMainView(string imgname) {
        GameObject partsBase = Instantiate (BaseObject);
        // The touchCnt suffix changes between taps, which keeps the new base's name apart from the
        // old base's until the old view is destroyed.
        partsBase.name =  GD.currPartsBaseName = imgname + "PartsBase" + PlayerPrefs.GetInt ("touchCnt");

        GameObject buttonBase = Instantiate (BaseObject);
        buttonBase.name =  GD.currEachBtnBaseName = imgname + "EachBtnBase" + PlayerPrefs.GetInt ("touchCnt");
        Debug.Log ("UpdateMainView : " + imgname + " \n");

        // 画像のload
        GameObject newImage = Instantiate(MainView);
        // The old name is saved before being overwritten so UpdateView can destroy the previous
        // view only after the new one is in place, leaving the old image on screen while loading.
        GD.pastViewName = GD.currViewName;
        newImage.name = GD.currViewName = imgname;

        //画像を生成し子の設定完了したら過去のViewを消去

        StartCoroutine (UpdateView (imgname , newImage , partsBase , buttonBase ));
	}
    
    public IEnumerator UpdateView (string filename , GameObject obj , GameObject PartsBase , GameObject EachBtnBase) {
        // 画像のload
        string filePath = string.Empty;

        string filename_ = "room/" + filename + ".jpg";
        filePath = "jar:file://" + Application.dataPath + "!/assets/" + filename_;
        
        WWW file = new WWW(filePath);
        yield return file;

        // textureNonReadable avoids keeping a CPU-side copy of the pixels, and the WWW is disposed
        // once the texture has been taken.
        obj.GetComponent<RawImage>().texture = file.textureNonReadable;
        file.Dispose();

        obj.transform.SetParent(MainViewBaseBehind.transform, false);

        PartsBase.transform.SetParent(obj.transform, false);
        EachBtnBase.transform.SetParent(obj.transform, false);

        //過去のViewの消去
        GD.Destroy_(GameObject.Find(GD.pastViewName));       
    }

	/// <summary>
	/// Builds the view directly through UpdateMainView, and this method applies no fade of its own.
	/// </summary>
	public void FadeInMainView (string imgname) {
		UpdateMainView (imgname);
	}

    //Subroutine
    public void PlaySE (string sound){
        Singleton<SoundPlayer>.instance.playSE(sound);
    }

    /// <summary>
    /// Returns true when the selected item's sprite name equals the argument; an empty selection
    /// matches only an empty string.
    /// </summary>
    public bool Item (string selectItem){
        return GD.selectItem == selectItem;
    }
}
