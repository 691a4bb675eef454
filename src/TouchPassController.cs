using UnityEngine;

//パスワード系のBtnをタッチするControllerはここから操作する
public class TouchPassController : MonoBehaviour
{
    public void BtnPassTouched(string tag) {
        PlayerPrefs.SetInt ("touchCnt", (PlayerPrefs.GetInt("touchCnt") + 1));
        Debug.Log ("【BtnPassTouched】 : " + tag + " \n");
    }
}
