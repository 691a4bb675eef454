/*
 * Runs the settings menu: it opens and closes the menu and how-to panels, opens the review link,
 * and shows yes/no dialogs for watching a hint video or restarting. Start chooses the dialog
 * strings by system language, so the hint and reset buttons show text only after Start has run.
 * The home button loads the top scene after a short delay, and a confirmed reset reloads the main
 * scene after GD.ResetData.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using NendUnityPlugin.AD;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using System;

public class SetController : MonoBehaviour
{
	public GameObject SetPanel;
    public GameObject HowToPanel;

    public void BtnMenuTouched (){
        Singleton<SoundPlayer>.instance.playSE("commonBtn");
        SetPanel.SetActive (true);
    }

    public void BtnHomeTouched (){
        Singleton<SoundPlayer>.instance.playSE("commonBtn");
        StartCoroutine(LoadScene("0_Top"));
    }

    public void BtnXTouched (){
        Singleton<SoundPlayer>.instance.playSE("commonBtn");
        SetPanel.SetActive (false);
    }

    public void BtnHowToTouched (){
        Singleton<SoundPlayer>.instance.playSE("commonBtn");
        // The menu panel closes before the how-to panel opens, and BtnHowToXTouched closes the
        // how-to without reopening the menu.
        SetPanel.SetActive (false);
        HowToPanel.SetActive (true);
    }

    public void BtnHowToXTouched (){
        Singleton<SoundPlayer>.instance.playSE("commonBtn");
        HowToPanel.SetActive (false);
    }


    //レビュー
    public void BtnReviewTouched (){
        Singleton<SoundPlayer>.instance.playSE("commonBtn");
        Application.OpenURL (GD.andThisAppUrl);

    }

    //ヒント
    string ConfirmResetTitle;
    string ConfirmResetMessage;
    string ConfirmHintTitle;
    string ConfirmHintMessage;

    /// <summary>
    /// Any language not listed, English included, falls to the default branch, and the hint title
    /// is empty in every branch.
    /// </summary>
    void Start(){
        switch (Application.systemLanguage) {
        case SystemLanguage.Japanese:
            ConfirmResetTitle = "確認";
            ConfirmResetMessage = "本当に最初からやり直しますか？";
            ConfirmHintTitle = string.Empty;
            ConfirmHintMessage = "短い動画を視聴してヒントを見ますか？";
            break;
        case SystemLanguage.ChineseTraditional:
            ConfirmResetTitle = "開始 ";
            ConfirmResetMessage = "有一個保存數據，但你從頭開始擦除？";
            ConfirmHintTitle = string.Empty;
            ConfirmHintMessage = "你看到一個提示觀看短視頻的廣告？";
            break;
        case SystemLanguage.Chinese:
            ConfirmResetTitle = "開始 ";
            ConfirmResetMessage = "有一个保存数据，但你从头开始擦除？";
            ConfirmHintTitle = string.Empty;
            ConfirmHintMessage = "你看到一个提示观看短视频的广告？";
            break;
        case SystemLanguage.Korean:
            ConfirmResetTitle = "지원되지 않음 ";
            ConfirmResetMessage = "Save 데이터가 있지만, 지우고 처음부터 시작합니까?";
            ConfirmHintTitle = string.Empty;
            ConfirmHintMessage = "짧은 광고 동영상을 시청하고 팁을보고 있습니까?";
            break;
        default:
            ConfirmResetTitle = "CONFIRM ";
            ConfirmResetMessage = "There is Saved data \n  Do you really want start from the beginning? ";
            ConfirmHintTitle = string.Empty;
            ConfirmHintMessage = "Watch short ad videos and see walkthrough?";
            break;
        }
    }

    public void BtnHintTouched (){
        Singleton<SoundPlayer>.instance.playSE("commonBtn");

        String title = ConfirmHintTitle;
        String message = ConfirmHintMessage;
        Debug.Log ("＊＊title : " + title + " ＊＊");
        AlertViewController.Show(title, message, new AlertViewOptions {
            cancelButtonTitle = "NO",
            cancelButtonDelegate = () => { 
                Singleton<SoundPlayer>.instance.playSE("commonBtn");
                return;
            },
            okButtonTitle = "YES",
            okButtonDelegate = () => { 

                // The helpWatch counter rises only on YES. The web view scene is then loaded
                // additively, which keeps the current scene and its state loaded underneath.
                PlayerPrefs.SetInt ("helpWatch", (PlayerPrefs.GetInt("helpWatch") + 1));
                Singleton<SoundPlayer>.instance.playSE("commonBtn");
                //ネイテブビューを表示
                SceneManager.LoadScene("2_WebView" , LoadSceneMode.Additive);
                return;
            }
        });
    }

    public void BtnResetTouched (){
        Singleton<SoundPlayer>.instance.playSE("commonBtn");

        String title = ConfirmResetTitle;
        String message = ConfirmResetMessage;
        Debug.Log ("＊＊title : " + title + " ＊＊");
        AlertViewController.Show(title, message, new AlertViewOptions {
            cancelButtonTitle = "NO",
            cancelButtonDelegate = () => { 
                Singleton<SoundPlayer>.instance.playSE("commonBtn");
                Debug.Log("Cancelled.");
                return;
            },
            okButtonTitle = "YES",
            okButtonDelegate = () => { 
                Singleton<SoundPlayer>.instance.playSE("commonBtn");
                // Data is reset before the main scene is loaded in single mode, so the fresh
                // scene's Start methods see the reset state.
                GD.ResetData ();
                SceneManager.LoadScene ("1_main");
                return;
            }
        });
    }

    //シーン移動
    public IEnumerator LoadScene(string scene) {
        // The 0.2 second wait gives the sound a moment before the scene is replaced.
        // WaitForSeconds counts scaled time, so the load does not happen while Time.timeScale is
        // 0.
        Singleton<SoundPlayer>.instance.playSE("commonBtn");
        yield return new WaitForSeconds (0.2f);
        SceneManager.LoadScene(scene);
    }
}
