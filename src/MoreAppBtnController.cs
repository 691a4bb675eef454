using UnityEngine;

public class MoreAppBtnController : MonoBehaviour {

	public void BtnSelfAdTouched (){
		string url = GD.andIcon0Url;
		Application.OpenURL (url);
	}

public void BtnNewAppIconTouched (){
        string url = GD.andThisAppUrl;
        Application.OpenURL (url);
    }

	public void BtnIcon0Touched () {
		string url = GD.andIcon0Url;
		Application.OpenURL (url);
	}

	public void BtnIcon1Touched () {
		string url = GD.andIcon1Url;
		Application.OpenURL (url);
	}

	public void BtnIcon2Touched () {
		string url = GD.andIcon2Url;
		Application.OpenURL (url);
	}

	public void BtnIcon3Touched () {
		string url = GD.andIcon3Url;
		Application.OpenURL (url);
	}

	public void BtnIcon4Touched () {
		string url = GD.andIcon4Url;
		Application.OpenURL (url);
	}
}
