using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class PartsViewMaker : MonoBehaviour {


    public GameObject RawImage;

    public void MakePartsView(string imgname,string pastparts)
    {

        GameObject PartsView = Instantiate(RawImage);
        PartsView.name = imgname;
        StartCoroutine(UpdateView("roomParts/"+imgname+".png", PartsView,pastparts));
    }

    public void MakePartsView(string imgname)
    {
        GameObject PartsView = Instantiate(RawImage);
        PartsView.name = imgname;
        StartCoroutine(UpdateView("roomParts/" + imgname + ".png", PartsView));
    }

    public IEnumerator UpdateView(string filename, GameObject obj,string pastparts){
        string filePath=string.Empty;
        filePath = "jar:file://"+Application.dataPath+"!/assets/"+filename;
        WWW file =new WWW(filePath);
        yield return file;
        obj.GetComponent<RawImage>().texture = file.textureNonReadable;
        file.Dispose();
        // The lookup happens after the wait, so a view change during loading puts the part under
        // the newer container.
        GameObject PartsBase = GameObject.Find(GD.currPartsBaseName);
        obj.transform.SetParent(PartsBase.transform, false);
        // The 0.02 second delay keeps the old part for a moment after the new one is attached.
        Destroy(GameObject.Find(pastparts), 0.02f);
        Resources.UnloadUnusedAssets();


    }

    public IEnumerator UpdateView(string filename, GameObject obj)
    {
        string filePath = string.Empty;
        filePath = "jar:file://" + Application.dataPath + "!/assets/" + filename;
        WWW file = new WWW(filePath);
        yield return file;
        obj.GetComponent<RawImage>().texture = file.textureNonReadable;
        file.Dispose();
        GameObject PartsBase = GameObject.Find(GD.currPartsBaseName);
        obj.transform.SetParent(PartsBase.transform, false);
    }

	
}
