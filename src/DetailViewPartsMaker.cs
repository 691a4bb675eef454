/*
 * Handles part-level updates for a detail view. MakeDetailViewParts acts on "d10desk_R" only and
 * ignores every other tag.
 */
using UnityEngine;
using System.Collections;  //コルーチン（コールバック）

using System.Collections.Generic;

public class DetailViewPartsMaker : MonoBehaviour {

  public PartsViewMaker PVM;
  public Subroutine SR;
  public ItemController ItC;
  public EventManager EvM;
  public TextMaker TxM;
  public LayerController LaC;

  private float px;
  private float py;
  private float w;
  private float h;


  //01 お気に入りディクショナリー
  static Dictionary<string, int> dd = new Dictionary<string, int>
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

  public void MakeDetailViewParts (string tag) {
    switch (tag) {
      /**10 ちゃぶだい引き出し開ける　14大扉の上**/
      case "d10desk_R": //照らす状態
        // Unsolved, it calls UpdateMainView and DestroyChild, then adds four regions at x 0, 160,
        // 320 and 480, each 160 wide. Solved, it calls DestroyAllBtn and adds regions to d10desk_R
        // and d10desk_L.
        if(GD.No("10R_passResolve")){
          SR.UpdateMainView(tag);
          SR.DestroyChild();

          w = 160f;
          for (int i = 0; i <= 3; i++) {
            SR.MakeButton("Pass", 0f + w * i, 200f, w, 200f, tag + i);
          }
        } else {
          SR.DestroyAllBtn();

          SR.MakeButton2("Nom", 320f, 0f, 640f, 250f, "d10desk_R");
          SR.MakeButton2("Nom", 0f, 0f, 320f, 250f, "d10desk_L");

        }
      break;
    }
  }
}
