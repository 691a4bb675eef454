/*
 * Builds the detail screen for a tapped tag. MakeDetailView stores the tag under the "curTag"
 * PlayerPrefs key, switches LayerController to its revert button and sets GD.hirID to 1. A switch
 * on the tag then calls SR's UpdateMainView or FadeInMainView, adds part names through PVM, adds
 * tagged regions through SR and sets paired Japanese and English text through TxM. Many region
 * tags are themselves cases of this switch. Which parts and regions appear depends on GD.Yes and
 * GD.No checks and on arrays and strings held in GD. Item-use cases compare GD.selectItem, mark it
 * used through ItC, and then either redraw or start an EventManager coroutine.
 */
using UnityEngine;
using System.Collections;  //コルーチン（コールバック）

using System.Collections.Generic;

public class DetailViewMaker : MonoBehaviour {

  public PartsViewMaker PVM;
  public Subroutine SR;
  public LayerController LaC;
  public ItemController ItC;
  public TextMaker TxM;
  public EventManager EvM;

  private float px;
  private float py;
  /// <summary>
  /// Step width or height for laying out a row of regions. Each case sets it before use.
  /// </summary>
  private float w;
  private float h;
  /// <summary>
  /// Tag of the collectible checked in the current case. The same string is passed as the part
  /// name, the region tag and the GD.No argument.
  /// </summary>
  private string item;

  /// <summary>
  /// Character count of GD.d10CaseInput, recomputed by both d10drawer1 and d10pencilCase before
  /// their loops.
  /// </summary>
  private int pencilCount;

  //10デスク引出し数字ディクショナリー
  static Dictionary<string, int> dc = new Dictionary<string, int>
  {
    { "0", 0 },
    { "1", 1 },
    { "2", 2 },
    { "3", 3 },
    { "4", 4 },
    { "5", 5 },
    { "6", 6 },
    { "7", 7 },
    { "8", 8 },
    { "9", 9 },
  };

  /// <summary>
  /// Every call overwrites curTag and resets hirID before the switch, including the re-entry from
  /// d11dialDoor. Only d10numBtn raises hirID to 2 afterwards.
  /// </summary>
  public void MakeDetailView (string tag) {

    Debug.Log("pastViewName: " + GD.pastViewName
              + " \ncurrViewName: " + GD.currViewName);

    PlayerPrefs.SetString("curTag",tag);
    LaC.ShowRevertButton();

    GD.hirID = 1; //ヒントを１に

    switch (tag) {

/**** 13テーブル デティールビュー ****/
      case "d13shelf":
        SR.UpdateMainView(tag);
        if(GD.No("13passResolve")){
          TxM.Text("花瓶が置いてある。","There is a vase.");
          w = 125f;
          // Part names join tag, index and GD.d13Num[index], for example "d13shelf0" plus
          // d13Num[0]. Regions start at x 70, 195, 320 and 445, each 125 wide. The loop reads
          // indices 0 to 3, so d13Num needs at least four entries.
          for (int i = 0; i <= 3; i++) {
            PVM.MakePartsView(tag + i + GD.d13Num[i] );
            SR.MakeButton("Pass", 70f + w * i, 240f, w, 250f,tag + i);
          }
          // The wide region is tagged DontOpen while unsolved. The solved branch puts d13shelfOpen
          // in the same place.
          SR.MakeButton2("Pass", 60f, 140f, 570f, 230f, "DontOpen");
        } else {
          w = 125f;
          for (int i = 0; i <= 3; i++) {
            PVM.MakePartsView("d13shelf" + i + GD.d13Num[i] );
          }
          SR.MakeButton2("Nom", 60f, 140f, 570f, 230f, "d13shelfOpen");
        }
        break;
      case "d13shelfOpen":
        GD.PlaySE("DoorOpen");
        SR.UpdateMainView(tag);
        // The shelf digit parts are drawn again under the open view. The pencil part and its
        // region are added only while GD.No("_pencil5") holds; otherwise only the text differs.
        w = 125f;
        for (int i = 0; i <= 3; i++) {
          PVM.MakePartsView("d13shelf" + i + GD.d13Num[i] );
        }
        item = "_pencil5";
        if(GD.No(item)){
          PVM.MakePartsView(item);
          SR.MakeButton2("Nom", 60f, 140f, 570f, 230f, item);
          TxM.Text("色えんぴつがある。","There is a color pencil.");
        } else {
          TxM.Text("何か記号がある。","There are some signs.");
        }
        break;

/**** 11扉 デティールビュー ****/
      case "d11slider": //スライド式　プレーンな状態
        SR.FadeInMainView(tag);
        if(GD.No("11sliderResolve")){
          TxM.Text("扉だ。スライドボタンが付いている。","It's a door. It has a sliding button."); 
          h = 66f;
          // Regions stack from y 355 in steps of 66, giving 355, 289, 223 and 157, one per slider
          // part.
          for (int i = 0; i <= 3; i++) {
            PVM.MakePartsView(tag + i + GD.d11SliderNum[i] );
            SR.MakeButton("Pass", 160f, 355f - h * i, 320f, h, tag + i);
          }   
        } else {
          TxM.Text("扉だ。","It's a door.");
          h = 66f;
          for (int i = 0; i <= 3; i++) {
            PVM.MakePartsView(tag + i + GD.d11SliderNum[i] );
          }  
          SR.MakeButton2("Nom", 0f, 0f, 640f, 640f, "d11sliderOpen");   //スクロールビューは直接びゅーをひらくための対応
        }
        break;
      case "d11sliderOpen":
        SR.UpdateMainView(tag);
        GD.PlaySE("DoorOpen");
        item = "_pencil6";
        // Same collectible pattern as the shelf: part, region and text while GD.No holds, else a
        // text-only message.
        if(GD.No(item)){
          PVM.MakePartsView(item);
          SR.MakeButton2("Nom", 200f, 50f, 450f, 250f, item);
          TxM.Text("色えんぴつがある。","There is a color pencil.");
        } else {
          TxM.Text("もう何もない。","There is nothing anymore.");
        }
        break;

      case "d10drawer":    //10デスク 引き出し
      case "d10drawerRet": 
        // d10drawer fades in. d10drawerRet redraws the same d10drawer view, and it plays the
        // drawer sound and clears the text only when GD.currViewName is one of the three
        // open-drawer views.
        if(tag == "d10drawer"){
          SR.FadeInMainView(tag);
          TxM.Text("アンティークな引き出しだ。","It's an antique drawer."); 
        } else {
          if(GD.currViewName == "d10drawer2"
            || GD.currViewName == "d10drawer1"
            || GD.currViewName == "d10drawer0"){

            GD.PlaySE("DrawerOpen");
            TxM.Text("");
          }
          SR.UpdateMainView("d10drawer");
        }
        
        // The y bands 390–520, 270–390 and 170–270 lead to drawers 0, 1 and 2. Drawer 0 needs
        // 10NumResolve, otherwise the band goes to the number buttons. Drawer 1 needs
        // 13colorResolve. Drawer 2 is always reachable.
        if(GD.Yes("10NumResolve")){        //引き出し解除できていたら
          SR.MakeButton2("Nom", 0f, 390f, 640f, 520f, "d10drawer0");
        } else {
          SR.MakeButton2("Nom", 0f, 390f, 640f, 520f, "d10numBtn");  //セットボタンに
        }

        if(GD.Yes("13colorResolve")){
          SR.MakeButton2("Nom", 0f, 270f, 640f, 390f, "d10drawer1"); //色鉛筆をひいたら
        } else {
          SR.MakeButton2("Pass", 0f, 270f, 640f, 390f, "DontOpen"); //安全装置
        }
        SR.MakeButton2("Nom", 0f, 170f, 640f, 270f, "d10drawer2"); 

        break;
      case "d10drawer0":
        SR.UpdateMainView(tag);
        // The return region covers the same band as the pencil region added below it.
        SR.MakeButton2("Nom", 0f, 270f, 640f, 520f, "d10drawerRet");
        GD.PlaySE("DrawerOpen");

        item = "_pencil4";
        if(GD.No(item)){
          PVM.MakePartsView(item);
          SR.MakeButton2("Nom", 0f, 270f, 640f, 520f, item);
          TxM.Text("色えんぴつがある。","There is a color pencil.");
        } else {
          TxM.Text("もう何もない。","There is nothing anymore.");
        }

        SR.MakeButton2("Nom", 0f, 170f, 640f, 270f, "d10drawer2"); 
        
        break;
      case "d10drawer1": //２段目引き出し
        SR.UpdateMainView(tag);

        if(GD.Yes("10NumResolve")){        //引き出し解除できていたら
          SR.MakeButton2("Nom", 0f, 390f, 640f, 520f, "d10drawer0");
        } else {
          SR.MakeButton2("Nom", 0f, 390f, 640f, 520f, "d10numBtn");  //セットボタンに
        }
        SR.MakeButton2("Nom", 0f, 100f, 640f, 390f, "d10pencilCase");
        GD.PlaySE("DrawerOpen");
        TxM.Text("何かケースがある。","There is case.");

        if(GD.Yes("10erasorSet")){    
          PVM.MakePartsView("d10drawer1e");
        }

        // Each character of GD.d10CaseInput must be a digit, because int.Parse throws
        // FormatException otherwise. Its value minus 3 picks the part: input "53" draws
        // "d10drawer1_02" and "d10drawer1_10". An empty string draws nothing.
        pencilCount = GD.d10CaseInput.Length;
        Debug.Log("＊＊スタート　配置　d10CaseInput : " + GD.d10CaseInput
                  + "\n＊＊スタート　数　pencilCount: " + pencilCount);

        if(pencilCount > 0){
          for(int i=0; i <= pencilCount - 1; i++){
            var c = GD.d10CaseInput.Substring(i,1);
            int num = int.Parse(c) - 3;
            PVM.MakePartsView("d10drawer1_" + i + num);
          }
        }

      break;

      case "d10drawer2":
        SR.UpdateMainView(tag);
        if(GD.Yes("10NumResolve")){        //引き出し解除できていたら
          SR.MakeButton2("Nom", 0f, 390f, 640f, 520f, "d10drawer0");
        } else {
          SR.MakeButton2("Nom", 0f, 390f, 640f, 520f, "d10numBtn");  //セットボタンに
        }

        if(GD.Yes("13colorResolve")){
          SR.MakeButton2("Nom", 0f, 270f, 640f, 390f, "d10drawer1"); //色鉛筆をひいたら
        }else{
          SR.MakeButton2("Pass", 0f, 270f, 640f, 390f, "DontOpen"); //安全装置
        }
        // The lowest band returns to the closed drawer view from here.
        SR.MakeButton2("Nom", 0f, 0f, 640f, 270f, "d10drawerRet"); //常時
        GD.PlaySE("DrawerOpen");
        TxM.Text("何か記号がある。","There are some signs.");
        
        break;

      case "d10numBtn": //12番、15番露出後　ボタン状態
        TxM.Text("引出しに数字の書かれたボタンが付いている。","The drawer has a button with a number written on it.");
        // This overrides the reset to 1 made at the top of the method.
        GD.hirID = 2; //ヒントを2に
        SR.UpdateMainView(tag);
        w = 160f;
          // Four number parts and regions sit at x 0, 160, 320 and 480, each 160 wide, reading
          // GD.d10Num indices 0 to 3.
          for (int i = 0; i <= 3; i++) {
          PVM.MakePartsView(tag + i + GD.d10Num[i] );
          SR.MakeButton("Pass", 0f + w * i, 100f, w, 150f, tag + i);
        }    
        break;

/**** 11扉　ボタン形状 デティールビュー ****/
      case "d11btnShape": 
        TxM.Text("扉だ。変なボタンが付いている。","It's a door. It has strange buttons."); 
        SR.FadeInMainView(tag);
        // Unsolved, it draws three GD.d11ShapeNum parts with regions at x 160, 275 and 390.
        // Solved, no shape parts are drawn and the whole area leads to d11btnShapeOpen.
        if(GD.No("11ShapeResolve")){
          w = 115f;
          for (int i = 0; i <= 2; i++) {
            PVM.MakePartsView(tag + i + GD.d11ShapeNum[i] );
            SR.MakeButton("Pass", 160f + w * i, 150f, w, 100f, tag + i);
          }  
        } else {
          SR.MakeButton2("Nom", 0f, 0f, 640f, 640f, "d11btnShapeOpen");
        }
        break;
      case "d11btnShapeOpen": 
        SR.UpdateMainView(tag);
        GD.PlaySE("DoorOpen");
        // The full-area return region is added before the pencil region, which covers the same
        // area.
        SR.MakeButton2("Nom", 0f, 0f, 640f, 640f, "d11btnShape");

        item = "_pencil3";
        if(GD.No(item)){
          PVM.MakePartsView(item);
          SR.MakeButton2("Nom", 0f, 0f, 640f, 640f, item);
          TxM.Text("色えんぴつがある。","There is a color pencil.");
        } else {
          TxM.Text("何か記号がある。","There are some signs.");
        }
        break;

        case "d10bell": //ベルをクリックしたら開く
        TxM.Text("ろうそく立てだ。飾りが付いている。","It is a candle stand. It has decorations.");
        SR.FadeInMainView(tag);
        // Four regions tagged d10bell0 to d10bell3. No flag is checked, so they are added on every
        // visit.
        SR.MakeButton2("Pass", 120f, 320f, 320f, 500f, "d10bell0");
        SR.MakeButton2("Pass", 320f, 320f, 520f, 500f, "d10bell1");
        SR.MakeButton2("Pass", 120f, 120f, 320f, 330f, "d10bell2");
        SR.MakeButton2("Pass", 320f, 120f, 520f, 330f, "d10bell3");  
        break;            

      case "d10shelfDoor": //ベルを解除したら開く　14
      case "d10shelfDoorRet": //ベルを解除したら開く　14
        TxM.Text("アンティークなチェストだ。","It's an antique chest."); 
        // Both tags draw the d10shelfDoor view; only the first fades in.
        if(tag == "d10shelfDoor"){
          SR.FadeInMainView(tag);
        } else {
          SR.UpdateMainView("d10shelfDoor");
        }
        SR.MakeButton2("Nom", 100f, 420f, 300f, 640f, "d10bell");

        // The left door needs 10bellResolve and the right door needs 10caseResolve. Until then,
        // each area is tagged DontOpen.
        if(GD.Yes("10bellResolve")){
          SR.MakeButton2("Nom", 0f, 100f, 300f, 420f, "d10shelfDoorL");
        } else {
          SR.MakeButton2("Pass", 0f, 100f, 300f, 420f, "DontOpen");
        }

        if(GD.Yes("10caseResolve")) {
          SR.MakeButton2("Nom", 310f, 100f, 600f, 420f, "d10shelfDoorR");
        }else{
          SR.MakeButton2("Pass", 310f, 100f, 600f, 420f, "DontOpen");
        }
        break;            
      case "d10shelfDoorL": //開けたら扉もボタンも表示しておく
        SR.UpdateMainView(tag);
        GD.PlaySE("DoorOpen");
        // Tapping the left area again goes to d10shelfDoorRet. The right door keeps its own lock
        // check below.
        SR.MakeButton2("Nom", 0f, 100f, 300f, 420f, "d10shelfDoorRet");        
        item = "_erasor";
        if(GD.No(item)){
          PVM.MakePartsView(item);
          SR.MakeButton2("Nom", 0f, 100f, 300f, 420f, item);
          TxM.Text("消しゴムがある","There is an eraser");
        } else {
          TxM.Text("もう何もない。","There is nothing anymore.");
        }

        if(GD.Yes("10caseResolve")) {
          SR.MakeButton2("Nom", 310f, 100f, 600f, 420f, "d10shelfDoorR");
        } else {
          SR.MakeButton2("Pass", 310f, 100f, 600f, 420f, "DontOpen");
        }
        break;            

      case "d10shelfDoorR": //10セットを解除したら開く
        SR.UpdateMainView(tag);
        GD.PlaySE("DoorOpen");

        // Mirrors the left-door check so the other door stays gated while this one is open.
        if(GD.Yes("10bellResolve")){
          SR.MakeButton2("Nom", 0f, 100f, 300f, 420f, "d10shelfDoorL");
        } else {
          SR.MakeButton2("Pass", 0f, 100f, 300f, 420f, "DontOpen");
        }

        SR.MakeButton2("Nom", 310f, 100f, 600f, 420f, "d10shelfDoorRet");   //12番セットしたらボタン

        // The _dial part is shown while GD.No("_dial") holds. d11dialDoor later compares
        // GD.selectItem against this same name.
        item = "_dial";
        if(GD.No(item)){
          PVM.MakePartsView(item);
          SR.MakeButton2("Nom", 310f, 100f, 600f, 420f, item);
          TxM.Text("ダイヤルがある","There is a dial");
        } else {
          TxM.Text("何かイラストが書いてある。","Illustrations are written down.");
        }
        break;            

/**** 20ぬり絵 デティールビュー ****/
      case "d13coloringClose": //ぬり絵しまった状態
        TxM.Text("ぬり絵か、なつかしいな","A coloring picture is placed.");
        SR.FadeInMainView(tag);
        SR.MakeButton2("Nom", 0f, 0f, 640f, 640f, "d13coloring");
        break;

      case "d13coloring": //ぬり絵
        SR.UpdateMainView(tag);
        // Four parts come from GD.d13ColNum indices 0 to 3. Their regions are tagged d13coloring0
        // to d13coloring3.
        for (int i = 0; i <= 3; i++) {
          PVM.MakePartsView(tag + i + GD.d13ColNum[i] );
        }
        SR.MakeButton2("Pass", 80f, 265f, 300f, 440f, "d13coloring0");
        SR.MakeButton2("Pass", 300f, 300f, 480f, 450f, "d13coloring1");
        SR.MakeButton2("Pass", 80f, 100f, 360f, 265f, "d13coloring2");
        SR.MakeButton2("Pass", 400f, 60f, 550f, 270f, "d13coloring3");

        break;

      case "d10pencilCase": //ケーススクロールビュー後の状態
        SR.UpdateMainView(tag);
        SR.MakeButton2("Pass", 0f, 200f, 130f, 440f, "d10erasor");
        SR.MakeButton2("Pass", 130f, 200f, 640f, 450f, "d10pencil");

        //消しゴムをセットしていたら
        if(GD.Yes("10erasorSet")){    
          PVM.MakePartsView("d10pencilCaseE");
        }

        pencilCount = GD.d10CaseInput.Length;
        Debug.Log("＊＊スタート　配置　d10CaseInput : " + GD.d10CaseInput
                  + "\n＊＊スタート　数　pencilCount: " + pencilCount);
        
        // Unlike d10drawer1, the raw character is used without subtracting 3: input "53" draws
        // "d10pencilCase05" and "d10pencilCase13".
        if(pencilCount > 0){
          for(int i=0; i <= pencilCount - 1; i++){
            var c = GD.d10CaseInput.Substring(i,1);
            PVM.MakePartsView("d10pencilCase" + i + c);
          }
        }

        break;

        case "d11dial": //11大扉 ４つダイヤルがある
        SR.FadeInMainView(tag);

        // Three states. Unsolved with 11dialSet, it shows three GD.d11DialNum parts with regions
        // at x 140, 260 and 380. Unsolved without it, the full area goes to d11dialDoor. Solved,
        // it shows the parts and the full area goes to d11dialOpen.
        if(GD.No("11dialResolve")){

          if(GD.Yes("11dialSet")){  //ダイヤルをセットしていたら

            TxM.Text("扉だ。ダイヤルがついている。","It's a door. The dial is on."); 
            w = 120f;
            for (int i = 0; i <= 2; i++) {
              PVM.MakePartsView(tag + i + GD.d11DialNum[i] );
              SR.MakeButton("Pass", 140f + w * i, 220f, w, 150f, tag + i);
            }

          } else {

            TxM.Text("扉だ。ダイヤルが一つ欠けている。","It's a door. One dial is missing."); 

            SR.MakeButton2("Nom", 0f, 0f, 640f, 640f, "d11dialDoor"); 
          }    


        } else {
          TxM.Text("扉だ。ダイヤルがついている。","It's a door. The dial is on.");
          SR.MakeButton2("Nom", 0f, 0f, 640f, 640f, "d11dialOpen");
          w = 120f;
          for (int i = 0; i <= 2; i++) {
            PVM.MakePartsView(tag + i + GD.d11DialNum[i] );
          }        
        }

        break;

      case "d11dialDoor": //ダイヤルいじればセットできる
      //11大扉ボタン
        if(GD.No("11dialResolve")){
            // Only _dial is accepted. It is marked used, 11dialSet is stored as 1, and the method
            // re-enters with d11dial. The confirmation text call comes after that re-entry
            // returns.
            if(GD.selectItem == "_dial"){
              ItC.ItemSetUsed(GD.selectItemNum);
              PlayerPrefs.SetInt("11dialSet",1);  //ダイヤルをセットした
              MakeDetailView("d11dial");
              SR.PlaySE("goodThing");
              TxM.Text("ダイヤルをセットした。","I set the dial.");
            } else {
              SR.PlaySE("DontOpen");
              TxM.Text("鍵がかかっている。","It is locked.");
            } 
        } else {
          SR.MakeButton2("Nom", 100f, 290f, 300f, 440f, "d11dialOpen"); 
        }
        break;

      case "d11dialOpen": //所持アイテム使用済で出現しているよう注意までの状態
        SR.UpdateMainView(tag);
        GD.PlaySE("DoorOpen");
        // The full-area return region is added before the key region, which covers the same area.
        SR.MakeButton2("Nom", 0f, 0f, 640f, 640f, "d11dial");

        item = "_escKey";
        if(GD.No(item)){
          PVM.MakePartsView(item);
          SR.MakeButton2("Nom", 0f, 0f, 640f, 640f, item);
          TxM.Text("鍵が入っている！","There is a key!");
        } else {
          TxM.Text("もう何もない。","There is nothing anymore.");
        }
        break;

        case "d12door":    //12扉
        case "d12doorRet": 
        TxM.Text("味のある扉だ。","It's a antique door."); 

        if(tag == "d12door"){  //ボタンを押したときに使う
          SR.FadeInMainView(tag);
        } else {               //戻ったときに使う別状態
          SR.UpdateMainView("d12door");
        }        
        SR.MakeButton2("Nom", 100f, 0f, 500f, 640f, "d12doorOpen");
        
        break;

      case "d12doorOpen": //大扉　鍵
        // Only _escKey is accepted. It is marked used, and EvM.Play12DoorOpen runs as a coroutine
        // owned by this component, so it stops if this GameObject is deactivated or destroyed.
        if(GD.selectItem == "_escKey"){
          ItC.ItemSetUsed(GD.selectItemNum);
          StartCoroutine(EvM.Play12DoorOpen());
        } else {
          SR.PlaySE("DontOpen");
          TxM.Text("鍵がかかっている。","It is locked.");
        } 
      break;            

      case "d10picture" :       
        SR.FadeInMainView(tag);
        TxM.Text("絵が飾ってある","The picture is decorated.");
        break;

      // Any other tag only gets the fade-in call, with no regions, parts or text.
      default : 
        SR.FadeInMainView(tag);
        break;
    }
  }
}
