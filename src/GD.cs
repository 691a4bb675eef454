/*
 * Holds the game's shared static state: navigation ids, item selection, and the inputs and answers
 * of individual puzzles, with helpers that read saved flags from PlayerPrefs. ResetData returns
 * the puzzle arrays to their starting values and wipes every saved flag. PlaySE forwards sound
 * names to the shared SoundPlayer.
 */
using UnityEngine;

public class GD : MonoBehaviour {
	
	/*ーーーーーーーーーーーー配布用キー情報入力　使用前に必ず必ず入力ーーーーーーーーーーーーーー*/
	//オンライン通信には必須ではないが拡散の為以下のUrlを入れた方がいいかもしれません
	public static string iOsDeveloperUrl;
	public static string iOsThisAppUrl;
	public static string iOsIcon0Url;
	public static string iOsIcon1Url;
	public static string iOsIcon2Url;
	public static string iOsIcon3Url;
	public static string iOsIcon4Url;
	public static string andDeveloperUrl;
	public static string andThisAppUrl;
	public static string andIcon0Url;
	public static string andIcon1Url;
	public static string andIcon2Url;
	public static string andIcon3Url;
	public static string andIcon4Url;

	public static float playSecond=0;
	public static string strShareClearGameResult;
	/*ーーーーーーーーーーーー配布用キー情報入力　使用前に必ず必ず入力ーーーーーーーーーーーーーー*/
	
	public static void Destroy_(GameObject obj){

		
		// Also asks Unity to unload assets no longer referenced; the destroy itself takes effect
		// at the end of the frame.
		Destroy(obj);
		Resources.UnloadUnusedAssets ();
	}


	//フッターボタンのメニュー用初期値 0<=x<=1
	public static float footerBtnAlfa;
	public static string thisAppRedirectURL;
	public static string twPicturePass="/twitterImg_s.jpg";
	public static int dirID=0;
	public static int roomID=0;
	public static int hirID=0;
	public static string pastViewName;
	public static string currViewName;
	public static string currPartsBaseName;
	public static string currEachBtnBaseName;
	public static float moveSpeed=0.3f;//配置で使用、モック画面遷移に使用している秒数(現在の設定)と同じにすると裏面がバレる
	public static float scRate;//画面の大きさの比率、高さ　640*1136(iphone Retina X5)　の場合、1となっている
	public static float fadeTime;//UniWebviewを開いたり閉じたりする際のフェードの秒数

	public static int[] itmBtnFilled=new int[8];	//アイテム選択後につくるEachBtnの色入れ替え(プレハブで用意した色)
	public static int[] itmBtnSelected=new int[8];	//アイテム選択後につくるEachBtnの色入れ替え(自身で生成した色)
	public static string selectItem;
	public static int selectItemNum=0;

	public static int[] d11SliderNum=new int[4];
	public static int d13TouchCnt=0;
	public static int[] d13Num=new int[4];
	public static int d10BellCnt=0;
	public static string d10BellInput;
	public static string d10CaseInput;
	public static int[] d10Num=new int[4];

	//d11
	public static int[] d11ShapeNum=new int[3];
	//正解は三角、四角、五角の三つ

	//d10
	public static int[] d10BellNum=new int[4];
	public static string d10BellCorrect="03120132";
	public static int[] d13ColNum=new int[5];
	public static int[] d10CaseNum=new int[5];
	public static string d10CaseCorrect="6543";
	public static string d11SliderCorrect="1011";
	public static string d10NumCorrect="3817";
	public static string d11ShapeCorrect="123";
	public static int[] d11DialNum=new int[3];


	public static bool Yes(string keyword){
		bool y;
		// True only for a stored value of exactly 1.
		if(PlayerPrefs.GetInt(keyword)==1){
			y=true;
		}else{
			y=false;
		}
		return y;
	}
	public static bool No(string keyword){
		bool y;
		// True for 0, which includes keys never saved because GetInt defaults to 0; a stored value
		// such as 2 makes both Yes and No false.
		if(PlayerPrefs.GetInt(keyword)==0){
			y=true;
		}else{
			y=false;
		}
		return y;
	}

	//ゲームのデータを始めから
	public static void ResetData(){
		Debug.Log (" : ResetData");
		GD.playSecond=0;
		GD.selectItemNum=0;
		GD.selectItem="";
		// Deletes every PlayerPrefs key the app has stored, so afterwards No returns true for all
		// flags.
		PlayerPrefs.DeleteAll();
		// The d13 arrays restart as the ordered sequence 0,1,2,... while the other puzzle arrays
		// restart at zero; each loop bound is the array length minus one.
		for(int i=0;i<=3;i++){
			GD.d13Num[i]=i;
		}
		for(int i=0;i<=4;i++){
			GD.d13ColNum[i]=i;
		}
		for(int i=0;i<=3;i++){
			d11SliderNum[i]=0;
		}
		for(int i=0;i<=2;i++){
			d11ShapeNum[i]=0;
		}
		for(int i=0;i<=3;i++){
			d10BellNum[i]=0;
		}
		for(int i=0;i<=4;i++){
			d10CaseNum[i]=0;
		}
		for(int i=0;i<=2;i++){
			d11DialNum[i]=0;
		}
	}

	public static void PlaySE(string sound)
	{
		// Unknown names are ignored, because playSE then returns false and the result is discarded
		// here.
		Singleton<SoundPlayer>.instance.playSE(sound);
	}
}
