/*
 * Builds Japanese or English result and share texts from play statistics saved in PlayerPrefs.
 * Each public string method first calls SetLocalize, which fills the unit words and hashtag fields
 * for the system language. It then reads the tap and hint counters and concatenates them with
 * labels. StringPlayTime turns the stored total seconds into a days, hours, minutes and seconds
 * string, and every result and share builder except StringTopShare embeds it. The share builders
 * also append GD.thisAppRedirectURL and the hashtag line.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;  //コルーチン（コールバック）

public class ClearDetailMaker : MonoBehaviour {

  /// <summary>
  /// Unit words and hashtag text are set only by SetLocalize and stay null until it runs, so every
  /// method that reads them calls it first.
  /// </summary>
  private string stage_;
  private string clear_;
  private string day_;
  private string hour_;
  private string min_;
  private string sec_;
  private string hashTag_;

  public void SetLocalize() {

    // Any system language other than Japanese gets the English strings.
    if(Application.systemLanguage == SystemLanguage.Japanese ){
      stage_ = "ステージ　";
      clear_ = "　クリア！";

      day_ = "日 ";
      hour_ = "時間";
      min_ = "分";
      sec_ = "秒";

      hashTag_ = "\n#脱出ゲーム, #脱出ゲームNordic";

    } else {
      stage_ = "stage　";
      clear_ = "　clear!";

      day_ = "d ";
      hour_ = "h";
      min_ = "min";
      sec_ = "s";
      
      hashTag_ = "\n #EscapeGame, #EscapeGameNordic";
    }
  }

  //総プレイ時間を文字列にして出力するメソッド
  public string StringPlayTime() {
    SetLocalize();

    // PlayerPrefs.GetInt returns 0 for a missing key, which falls through to the last branch and
    // gives "0s" in English.
    int second = PlayerPrefs.GetInt("totalSecond");
    
    int minutes = 0;
    int hour = 0;
    int day = 0;

    int second2 = 0;
    int minutes2 = 0;
    int hour2 = 0;


    string str = string.Empty;
    
    Debug.Log("＊＊second: " + second + " ＊＊");


      // Splits off seconds and whole minutes. Under 60, the seconds pass through and minutes stays
      // 0. Example: 3725 gives second2 5, minutes 62 and minutes2 2.
      if (second >= 60){
        second2 = second % 60;
        Debug.Log("＊＊second2 : " + second2 + " ＊＊");
        
        minutes = second / 60;
        Debug.Log("＊＊minutes : " + minutes + " ＊＊");
     
        minutes2 = minutes % 60;
        Debug.Log("＊＊minutes2 : " + minutes2 + " ＊＊");
        
      } else {
        second2 = second;
      }
     
      // Same step one unit up. 62 minutes gives hour 1 and hour2 1, and minutes2 is recomputed to
      // the same 2.
      if (minutes >= 60){
        minutes2 = minutes % 60;
        Debug.Log("＊＊minutes2 : " + minutes2 + " ＊＊");
        
        hour = minutes / 60;
        Debug.Log("＊＊hour : " + hour + " ＊＊");
     
        hour2 = hour % 24;
        Debug.Log("＊＊hour2 : " + hour2 + " ＊＊");
      }
     
      // For 90061 seconds, minutes is 1501 and hour is 25, so hour2 becomes 1 and day becomes 1.
      if (hour >= 24){
        hour2 = hour % 24;
        Debug.Log("＊＊hour2 : " + hour2 + " ＊＊");
        
        day = hour / 24;
        Debug.Log("＊＊day : " + day + " ＊＊");


      }

      // Starts from the largest nonzero unit and prints every smaller unit, zeros included. In
      // English, 3725 yields "1h2min5s", 3605 yields "1h0min5s" and 90061 yields "1d 1h1min1s".
      if (day > 0) {
        str = day + day_ + hour2 + hour_ + minutes2 + min_ + second2 + sec_;

      } else if (hour > 0) {
        str = hour2 + hour_ + minutes2 + min_ + second2 + sec_;

      } else if (minutes > 0) {
        str = minutes2 + min_ + second2 + sec_;

      } else{
        str = second2 + sec_;
      }
      
    return str;
  }
  
  //リザルトビュー　アプリ共有とTwitter共有で表示してあるもの
  public string StringClearResultApp() {
    SetLocalize();

    string str;

    // The labels here are inline literals rather than fields, so the language is checked again.
    // StringPlayTime calls SetLocalize once more, which sets the same fields.
    if(Application.systemLanguage == SystemLanguage.Japanese ){
      str = "タップ回数　"
            + PlayerPrefs.GetInt("touchCnt")
            + "回\n"
            + "ヒント閲覧　"
            + PlayerPrefs.GetInt("helpWatch")
            + "回\n"
            + "プレイ時間　"
            + StringPlayTime()
            + "\nでクリアしました！";

    } else {
      str = "Tap　 "
            + PlayerPrefs.GetInt("touchCnt")
            + "times, \n"
            + "hint browsing　 "
            + PlayerPrefs.GetInt("helpWatch")
            + "times, \n"
            + "playing time　 "
            + StringPlayTime()
            + "\ncleared!";
    }
    return str;
  }

  //ゲームクリア後の共有用テキスト　下部共有ボタンに
  public string StringClearGameShare() {
    SetLocalize();

    string str;

    // Same layout as StringPlayGameShare apart from the closing phrase. hashTag_ begins with a
    // newline, so the tags follow the link on their own line.
    if(Application.systemLanguage == SystemLanguage.Japanese ){
      str = "脱出ゲームNordicをタップ："
            + PlayerPrefs.GetInt("touchCnt")
            + "回、"
            + "ヒント閲覧："
            + PlayerPrefs.GetInt("helpWatch")
            + "回、"
            + "プレイ時間："
            + StringPlayTime()
            + "でクリアしました！"
            + "\nDL→ "
            + GD.thisAppRedirectURL      
            + hashTag_;

    } else {
      str = "Escape Nordic "
            + PlayerPrefs.GetInt("touchCnt")
            + "tap, "
            + "Hint "
            + PlayerPrefs.GetInt("helpWatch")
            + "view, "
            + "Time"
            + StringPlayTime()
            + " cleared!"
            + "\nDL→ "
            + GD.thisAppRedirectURL      
            + hashTag_;
    }
    return str;
  }

  //プレイ中の共有用テキスト　下部共有ボタンに
  public string StringPlayGameShare() {
    SetLocalize();

    string str;

    if(Application.systemLanguage == SystemLanguage.Japanese ){
      str = "脱出ゲームNordicをタップ："
            + PlayerPrefs.GetInt("touchCnt")
            + "回、"
            + "ヒント閲覧："
            + PlayerPrefs.GetInt("helpWatch")
            + "回、"
            + "プレイ時間："
            + StringPlayTime()
            + "で脱出中！"
            + "\nDL→ "
            + GD.thisAppRedirectURL      
            + hashTag_;

    } else {
      str = "Escape Nordic "
            + PlayerPrefs.GetInt("touchCnt")
            + "tap, "
            + "Hint "
            + PlayerPrefs.GetInt("helpWatch")
            + " view, "
            + "Time"
            + StringPlayTime()
            + "escaping !"
            + "\nDL→ "
            + GD.thisAppRedirectURL      
            + hashTag_;
    }
    return str;
  }

  //リザルトビューの端で書いてある、前の画面から来た時のタイトル
  public string StringTopShare() {
    SetLocalize();

    string str;

    // No counters or play time here, only the title, link and hashtags.
    if(Application.systemLanguage == SystemLanguage.Japanese ){
      str = "おとなの脱出ゲーム Nordic 北欧インテリアからの脱出"      
            + "\nDL→ "
            + GD.thisAppRedirectURL      
            + hashTag_;

    } else {
      str = "Escape Game Nordic  "      
            + "\nDL→ "
            + GD.thisAppRedirectURL      
            + hashTag_;
    }
    return str;
  }

}
