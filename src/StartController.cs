/*
 * Sets up the main scene in Start and tracks total play time in Update. Start restores state in a
 * fixed order: screen layout, view IDs, card and dial numbers, the main view, the first-run how-to
 * panel, then the item slots and drawer input, and finally the opening message.
 */
using UnityEngine;
using NendUnityPlugin.AD;
using UnityEngine.UI;

public class StartController : MonoBehaviour
{
	public MainViewMaker MVM;
    public LayerController LaC;
    public ItemController ItC;
    public TextMaker TxM;
    public GameObject MainPanel;
    public NendAdBanner NendAdHeaderBanner;

    /// <summary>
    /// Play time grows only while the game is not paused. The preference stores whole seconds, so
    /// Start reloads it without the fraction; for example, 12.8 seconds resumes as 12.
    /// </summary>
    void Update(){
        if (Time.timeScale > 0){
            GD.playSecond += Time.deltaTime;
            PlayerPrefs.SetInt ("totalSecond", (int)GD.playSecond);
        }
    }

    void Start()
    {
        Application.targetFrameRate = 15;
        Debug.Log (" 【】StartController:Start ");

        GD.playSecond = PlayerPrefs.GetInt ("totalSecond");

        // The ratio is height over width. A 1920x1080 portrait screen gives about 1.78 and keeps
        // the header banner. A 2048x1536 screen gives about 1.33, so the panel's top offset is
        // zeroed to fill that space and the banner is paused and hidden.
        float ratio = (float)Screen.height/(float)Screen.width;
        if (ratio < 1.7f) {
            //リサイズ
            MainPanel.GetComponent<RectTransform> ().offsetMax = new Vector2 (0, 0);
            NendAdHeaderBanner.Pause();
            NendAdHeaderBanner.Hide();
        }

        LaC.SetStartCondition ();
        GD.selectItem = string.Empty;
        GD.roomID = 1;
        GD.dirID = 0;

        //ゾロ目カードを表示
        if (GD.d13Num[0] == 0 && GD.d13Num[1] == 0) {
            for (int i = 0; i <= 3;i++){
                GD.d13Num [i] = i;
            }
        }

        if (GD.d13ColNum[0] == 0 && GD.d13ColNum[1] == 0) {
            for (int i = 0; i <= 3;i++){
                GD.d13ColNum [i] = i;
            }
        }

        GD.fadeTime = 0.2f;

        //引き出しのキー設定
        GD.d10CaseInput = PlayerPrefs.GetString ("d10CaseInput");

        MVM.MakeMainView ("center", "Nom");


        if (PlayerPrefs.GetInt ("continuePlay") == 0) {
            //初めて
            LaC.PanelHowToSetActive (true);
            PlayerPrefs.SetInt ("continuePlay", 1);
        }


        //アイテムボタンの調整：セット
        if (GD.Yes("_pencil3")) {
            ItC.ManageItem ("_pencil3");
        }
        if (GD.Yes("_pencil4")) {
            ItC.ManageItem ("_pencil4");
        }
        if (GD.Yes("_pencil5")) {
            ItC.ManageItem ("_pencil5");
        }
        if (GD.Yes("_pencil6")) {
            ItC.ManageItem ("_pencil6");
        }
        if (GD.Yes("_erasor")) {
            ItC.ManageItem ("_erasor");
        }
        if (GD.Yes("10erasorSet")) {
            ItC.ItemSetUsed (4);
        }
        if (GD.Yes("_dial")) {
            ItC.ManageItem ("_dial");
        }
        if (GD.Yes("11dialSet")) {
            ItC.ItemSetUsed (5);
        }
        if (GD.Yes("_escKey")) {
            ItC.ManageItem ("_escKey");
        }
            
        // Solved puzzles overwrite the default orders set above with their finished values.
        if (GD.Yes("13passResolve")) {
            Debug.Log ("13passResolve : ");
            GD.d13Num [0] = 0;
            GD.d13Num [1] = 3;
            GD.d13Num [2] = 1;
            GD.d13Num [3] = 2;
        }
 
        if (GD.Yes("13colorResolve")) {
            GD.d13ColNum [0] = 3;
            GD.d13ColNum [1] = 2;
            GD.d13ColNum [2] = 1;
            GD.d13ColNum [3] = 0;
        }

        if (GD.Yes("11dialResolve")) {
            GD.d11DialNum [0] = 7;
            GD.d11DialNum [1] = 4;
            GD.d11DialNum [2] = 5;
        }
            
        // Each character of d10CaseInput is a digit, and its value minus 3 is a slot to blank; for
        // example, "35" blanks slots 0 and 2. A non-digit character makes int.Parse throw.
        int keyLength = GD.d10CaseInput.Length;
        if (keyLength > 0 ) {
            for (int i = 0; i <= keyLength - 1; i++) {
                string itemNum = GD.d10CaseInput.Substring (i, 1);
                int itemNumInt = int.Parse(itemNum) - 3;

                ItC.ItemSetUsed (itemNumInt);
            }
        }


        // The opening hint is given in two languages for TextMaker to choose between.
        TxM.Text ("隅々まで探してみよう。" , "Let's search carefully");

    }


}
