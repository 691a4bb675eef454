/*
 * Each handler opens a link stored in GD through Application.OpenURL, and the class keeps no state
 * of its own.
 */
using UnityEngine;

public class MoreAppBtnController : MonoBehaviour {

	public void BtnSelfAdTouched (){
		Application.OpenURL (GD.andIcon0Url);
	}

/// <summary>
/// Uses the same link as SetController's review button.
/// </summary>
public void BtnNewAppIconTouched (){
        Application.OpenURL (GD.andThisAppUrl);
    }

	public void BtnIcon0Touched () {
		Application.OpenURL (GD.andIcon0Url);
	}

	public void BtnIcon1Touched () {
		Application.OpenURL (GD.andIcon1Url);
	}

	public void BtnIcon2Touched () {
		Application.OpenURL (GD.andIcon2Url);
	}

	public void BtnIcon3Touched () {
		Application.OpenURL (GD.andIcon3Url);
	}

	public void BtnIcon4Touched () {
		Application.OpenURL (GD.andIcon4Url);
	}
}
