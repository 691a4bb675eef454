/*
 * Handles the left and right turn buttons: each adds one to a touch count in PlayerPrefs, plays a
 * sound and steps GD.dirID around 0..3. It then asks MainViewMaker to rebuild the centre view with
 * the "Back" hierarchy. MakeViewAndMove is a sliding variant that builds a side view and moves it
 * to x 0, then moves the old view off by its width. It wraps the slide in
 * SetTouchBlockButton(true) and (false), and the old view is destroyed only when its move
 * finishes.
 */
using UnityEngine;
using UnityEngine.UI;

public class BtnTouchController : MonoBehaviour
{
    public MainViewMaker MVM;

    public LayerController LaC;

    float moveSpeed = 0.2f;

    public void BtnRightTouched()
    {
        // The count starts from 0 when the key is missing, and TextMaker.MakeTextCommon reads it
        // to rotate the hint text.
        PlayerPrefs.SetInt("touchCnt", PlayerPrefs.GetInt("touchCnt") + 1);
        Singleton<SoundPlayer>.instance.playSE("turnSound");
        GD.dirID++;
        if (GD.dirID > 3) GD.dirID = 0;
        MVM.MakeMainView("center","Back");   
    }

    public void BtnLeftTouched()
    {
        PlayerPrefs.SetInt("touchCnt", PlayerPrefs.GetInt("touchCnt") + 1);
        Singleton<SoundPlayer>.instance.playSE("turnSound");
        GD.dirID--;
        if (GD.dirID < 0) GD.dirID = 3;
        MVM.MakeMainView("center","Back");
    }

    void MakeViewAndMove(string position)
    {
        LaC.SetTouchBlockButton(true);
        GameObject crrView = GameObject.Find(GD.currViewName);
        Vector2 endPosLeft = crrView.GetComponent<RectTransform>().anchoredPosition;    


        switch (position)
        {
            case "right":
                endPosLeft.x = -crrView.GetComponent<RectTransform>().rect.width;
                break;
            case "left":
                endPosLeft.x = crrView.GetComponent<RectTransform>().rect.width;
                break;
        }

        MVM.MakeMainView(position, "Nom");
        // MakeMainView has just set GD.currViewName to the new view's name, so this Find returns
        // the new view while crrView still holds the old one.
        GameObject nextView = GameObject.Find(GD.currViewName);
        
        
        Vector2 endPos = nextView.GetComponent<RectTransform>().anchoredPosition;
        endPos = new Vector2(0f, endPos.y);
        nextView.GetComponent<RectTransform>().MoveTo(endPos, moveSpeed, 0f, iTween.EaseType.easeOutSine, () =>
        {
            
        });

        crrView.GetComponent<RectTransform>().MoveTo(endPosLeft, moveSpeed, 0f, iTween.EaseType.easeOutSine, () =>
        {
            GD.Destroy_(crrView);
            LaC.SetTouchBlockButton(false);
        });

    }



}
