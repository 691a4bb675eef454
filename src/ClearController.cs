/*
 * Shows the clear result from ClearDetailMaker and stores the share text in GD at start.
 */
using UnityEngine;
using UnityEngine.UI;

//クリア画面：結果の表示と共有用テキストの設定
public class ClearController : MonoBehaviour {
    public ClearDetailMaker CdM;
    public Text ResultLabel;

    void Start () {
        ResultLabel.text = CdM.StringClearResultApp ();
        GD.strShareClearGameResult = CdM.StringClearGameShare ();
    }
}
