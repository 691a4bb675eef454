/*
 * Builds a room view from GD.roomID and GD.dirID. It creates the view from one of three prefabs
 * and names it by the two-digit room code. It also creates two empty containers, one for part
 * images and one for buttons, and stores their names in GD. The UpdateView coroutine loads the
 * picture, parents the view and its containers, and destroys the previous view. The switch in
 * MakeMainView meanwhile adds the room's buttons and part images.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class MainViewMaker : MonoBehaviour {


    public PartsViewMaker PVM;

    public Subroutine SR;

    public GameObject MainView;

    public GameObject MainViewR;

    public GameObject MainViewL;

    public GameObject MainViewBase;

    public GameObject MainViewBaseBehind;

    public GameObject BaseObject;


    public void MakeMainView(string position,string hierarchy)
    {

        // The room code is roomID*10+dirID; roomID 1 and dirID 2 give "12", which serves as view
        // name, image file name and switch key.
        var strRoomID=(GD.roomID*10+GD.dirID).ToString();
        GameObject PartsBase = Instantiate(BaseObject);
        // These names go into GD before any part image is requested, because PartsViewMaker finds
        // its container through GD.currPartsBaseName when loading ends.
        PartsBase.name = GD.currPartsBaseName = strRoomID + "PartsBase";
        GameObject EachBtnBase = Instantiate(BaseObject);
        EachBtnBase.name = GD.currEachBtnBaseName=strRoomID + "EachBtnBase";
        Debug.Log("MainRoom : "+strRoomID+" \n");
        GameObject MainView__ = null;

        // position must be "center", "right" or "left"; any other value leaves MainView__ null.
        switch(position){
            case "center":
                MainView__ = Instantiate(MainView);   
                break;
            case "right":
                MainView__ = Instantiate(MainViewR);
                break;
            case "left":
                MainView__ = Instantiate(MainViewL);
                break;
                
        }


        // The old name is saved before currViewName is overwritten, so UpdateView can still find
        // the previous view afterwards.
        GD.pastViewName = GD.currViewName;
        MainView__.name = GD.currViewName = strRoomID;

        StartCoroutine(UpdateView(strRoomID, MainView__,PartsBase,EachBtnBase,hierarchy));


        switch (strRoomID)
        {
            case "10":
                SR.MakeButton2("Nom", 150f, 100f, 350f, 230f, "d10shelfDoor");
                SR.MakeButton2("Nom", 350f, 100f, 500f, 250f, "d10drawer");
                SR.MakeButton2("Nom", 160f, 230f, 300f, 320f, "d10bell");
                SR.MakeButton2("Nom", 240f, 320f, 400f, 500f, "d10picture");
                GD.d10BellCnt = 0; GD.d10BellInput = string.Empty;
                break;

            case "11":
                SR.MakeButton2("Nom", 430f, 150f, 530f, 250f, "d11slider");
                SR.MakeButton2("Nom", 110f, 150f, 210f, 250f, "d11dial");
                SR.MakeButton2("Nom", 270f, 150f, 370f, 250f, "d11btnShape");
                if (GD.Yes("11dialSet")) PVM.MakePartsView("11_dial");
                // Builds four slider parts named by index and stored value; index 2 holding 1
                // gives "11_slider21", and GD.d11SliderNum needs at least four entries.
                for(var i=0;i<=3;i++)
                PVM.MakePartsView("11_slider"+i+GD.d11SliderNum[i]);
                break;   

            case "12":
                SR.MakeButton2("Nom", 200f, 100f, 430f, 450f, "d12door");
                break;  

            case "13":
                SR.MakeButton2("Nom", 320f, 300f, 500f, 420f, "d13shelf");
                SR.MakeButton2("Nom", 250f, 150f, 400f, 250f, "d13coloringClose");
                for(var i=0;i<=3;i++)
                PVM.MakePartsView("13_"+i+GD.d13Num[i]);
                GD.d13TouchCnt=0;
                break;       


        }


    }

    public IEnumerator UpdateView(string filename, GameObject obj, GameObject PartsBase,GameObject EachBtnBase,string hierarchy)
    {

        string filePath = string.Empty;
        string filename_ = "room/" + filename + ".jpg";

        filePath = "jar:file://" + Application.dataPath + "!/assets/" + filename_;

        WWW file = new WWW(filePath);

        yield return file;
        obj.GetComponent<RawImage>().texture = file.textureNonReadable;
        file.Dispose();
        // A hierarchy other than "Nom" or "Back" leaves the view without a parent.
        switch (hierarchy)
        {
            case "Nom":
                obj.transform.SetParent(MainViewBase.transform, false);
                break;
            case "Back":
                obj.transform.SetParent(MainViewBaseBehind.transform, false);
                break;
        }
        PartsBase.transform.SetParent(obj.transform, false);
        EachBtnBase.transform.SetParent(obj.transform, false);
        //前のシーンのビュー名が自身の名前と同じ場合は自身を消さない
        GameObject pastView = GameObject.Find(GD.pastViewName);
        if (pastView != obj) GD.Destroy_(pastView);
    }

}
