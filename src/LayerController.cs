/*
 * Switches UI objects on and off. The turn and revert buttons are shown one at a time.
 * SetStartCondition shows the turn button, deactivates ItemLargeBack and deactivates
 * TouchBlockButton.
 */
using UnityEngine;
using UnityEngine.UI;

public class LayerController : MonoBehaviour {
  public GameObject BtnTurn;
  public GameObject BtnRevert;
  public GameObject TouchBlockButton;
  public GameObject ItemLargeBack;

  public GameObject HowToPanel;

  public void SetStartCondition(){
    ShowTurnButton();
    HideItemLarge();
    SetTouchBlockButton(false);
  }

  /// <summary>
  /// ShowTurnButton and ShowRevertButton each set both buttons, so exactly one of the two is active
  /// afterwards.
  /// </summary>
  public void ShowTurnButton(){
    BtnTurn.SetActive(true);
    
    BtnRevert.SetActive(false);
  }

  public void ShowRevertButton(){
    BtnTurn.SetActive(false);
    
    BtnRevert.SetActive(true);
  }

  public void ShowItemLarge(){
    ItemLargeBack.SetActive(true);
  }

  public void HideItemLarge(){
    ItemLargeBack.SetActive(false);
  }

  public void SetTouchBlockButton(bool flag){
    TouchBlockButton.SetActive(flag);
  }

  public void PanelHowToSetActive(bool flag){
    HowToPanel.SetActive(flag);
  }

}
