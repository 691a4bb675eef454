/*
 * Handles the revert button by counting the tap in the touchCnt preference, resetting the message
 * text and playing a sound. It then rebuilds the main view when GD.hirID is 1, or otherwise
 * redraws the detail view for the tag saved under curTag.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;
using System.Collections.Generic;

public class RevertController : MonoBehaviour
{
public Subroutine SR;
public LayerController LaC;
public DetailViewMaker DVM;
public MainViewMaker MVM;
public TextMaker TxM;
private CanvasGroup MainViewGroup;

	public void BtnRevertTouched()
	{
		// touchCnt also becomes part of the view base names in Subroutine.UpdateMainView, so
		// raising it gives each rebuild new names.
		PlayerPrefs.SetInt ("touchCnt", (PlayerPrefs.GetInt("touchCnt") + 1));
        TxM.MakeTextCommon();
        string tag_ = PlayerPrefs.GetString ("curTag");
        Debug.Log ("【BtnRevertTouched】 tag_: " + tag_+ "  \n" );
        SR.PlaySE ("turnSound");
        if (GD.hirID == 1) {
            LaC.ShowTurnButton ();
            StartCoroutine (NomalRevertView());
        } else {
            // A revert from d10numBtn goes to d10drawerRet instead, and that tag is saved so the
            // next revert starts from it.
            switch (tag_) {
            case "d10numBtn":
                tag_ = "d10drawerRet";
                break;
            }
            DVM.MakeDetailView(tag_);
            PlayerPrefs.SetString("curTag", tag_);
        }
    }

    IEnumerator NomalRevertView()
    {
        MVM.MakeMainView ("center","Back");
        yield return new WaitForSeconds (0.01f);
    }

}
