/*
 * Holds the timed puzzle sequences; each is an IEnumerator and runs only when started as a
 * coroutine. Most follow one pattern: SetTouchBlockButton(true), a wait, a sound, a detail view
 * swap, a Japanese or English line, then SetTouchBlockButton(false). The two button helpers flash
 * part images briefly by name. The door sequence chains iTween alpha fades over three CanvasGroups
 * and then loads the end scene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class EventManager : MonoBehaviour
{

    public MainViewMaker MVM;
    public DetailViewMaker DVM;
    public DetailViewPartsMaker DPM;
    public PartsViewMaker PVM;
    public ItemController ItC;
    public LayerController LaC;
    public TextMaker TxM;
    public Subroutine SR;
    public CanvasGroup FadeOutBlack;
    public CanvasGroup d12doorOpen1;
    public CanvasGroup d12doorOpen2;
    public CanvasGroup FadeInWhiteGp;

    

    public IEnumerator Play13ShelfOpen()
    {

        LaC.SetTouchBlockButton(true);
        // The pause comes before the sound and the view change, so the result appears a moment
        // after the input.
        yield return new WaitForSeconds(0.6f);
        SR.PlaySE("correctSound");       
        DVM.MakeDetailView("d13shelfOpen");
        TxM.Text("扉が開いたぞ！", "The door opens!");
        LaC.SetTouchBlockButton(false);

    }

    public IEnumerator Play11SliderOpen()
    {

        LaC.SetTouchBlockButton(true);
        yield return new WaitForSeconds(0.6f);
        SR.PlaySE("correctSound");
        DVM.MakeDetailView("d11sliderOpen");
        TxM.Text("扉が開いたぞ！", "The door opens!");
        LaC.SetTouchBlockButton(false);

    }

    /// <summary>
    /// Shows the part named tag for 0.1 seconds, then destroys the first active object found with
    /// that name. tag must match both an image file under roomParts and the object name that
    /// MakePartsView assigns.
    /// </summary>
    public IEnumerator PlayPushBtn(string tag)
    {

        PVM.MakePartsView(tag);
        yield return new WaitForSeconds(0.1f);
        Destroy(GameObject.Find(tag));
    }

    public IEnumerator Play10DrawerOpen()
    {
        LaC.SetTouchBlockButton(true);
        yield return new WaitForSeconds(0.6f);
        SR.PlaySE("correctSound");
        DVM.MakeDetailView("d10drawer0");
        TxM.Text("引き出しが開いたぞ!", "The drawer has opened!");
        LaC.SetTouchBlockButton(false);

    }

    public IEnumerator Play11ShapeOpen()
    {
        LaC.SetTouchBlockButton(true);
        yield return new WaitForSeconds(0.6f);
        SR.PlaySE("correctSound");
        DVM.MakeDetailView("d11btnShapeOpen");
        TxM.Text("扉が開いたぞ！", "The door opens!");
        LaC.SetTouchBlockButton(false);
    }

    /// <summary>
    /// Two-frame flash that shows tag+"0" and then tag+"1" for 0.1 seconds each; for a tag "b" that
    /// is "b0" then "b1", and SetTouchBlockButton brackets the whole 0.2 seconds.
    /// </summary>
    public IEnumerator Play10bellBtn(string tag)
    {
        float tm = 0.1f;
        LaC.SetTouchBlockButton(true);
        PVM.MakePartsView(tag + "0");
        yield return new WaitForSeconds(tm);
        Destroy(GameObject.Find(tag + "0"));
        PVM.MakePartsView(tag + "1");
        yield return new WaitForSeconds(tm);
        Destroy(GameObject.Find(tag + "1"));
        LaC.SetTouchBlockButton(false);
    }

    public IEnumerator Play10ShelfLOpen()
    {

        LaC.SetTouchBlockButton(true);
        // Unlike its sibling sequences, this one waits only 0.1 seconds.
        yield return new WaitForSeconds(0.1f);
        SR.PlaySE("correctSound");
        DVM.MakeDetailView("d10shelfDoorL");
        TxM.Text("扉が開いたぞ！", "The door opens!");
        LaC.SetTouchBlockButton(false);

    }

    public IEnumerator Play10Drawer1Open()
    {
        // GD.dirID is set to 0 before the wait, so it already holds 0 when the coroutine starts.
        GD.dirID = 0;
        LaC.SetTouchBlockButton(true);
        yield return new WaitForSeconds(0.6f);
        SR.PlaySE("correctSound");
        DVM.MakeDetailView("d10drawer1");
        TxM.Text("引き出しが開いたぞ!", "The drawer has opened!");
        LaC.SetTouchBlockButton(false);
    }

    public IEnumerator Play10ShelfROpen()
    {
        LaC.SetTouchBlockButton(true);
        yield return new WaitForSeconds(0.6f);
        SR.PlaySE("correctSound");
        DVM.MakeDetailView("d10shelfDoorR");
        TxM.Text("扉が開いたぞ！", "The door opens!");
        LaC.SetTouchBlockButton(false);

    }

    public IEnumerator Play11DialOpen()
    {
        LaC.SetTouchBlockButton(true);
        yield return new WaitForSeconds(0.6f);
        SR.PlaySE("correctSound");
        DVM.MakeDetailView("d11dialOpen");
        TxM.Text("扉が開いたぞ！", "The door opens!");
        LaC.SetTouchBlockButton(false);

    }

    /// <summary>
    /// Each step waits exactly GD.fadeTime after starting a fade, so the fades run one after
    /// another: about one second of lock sound, then three one-second fades, about four seconds
    /// before LoadScene.
    /// </summary>
    public IEnumerator Play12DoorOpen()
    {

        LaC.SetTouchBlockButton(true);
        GD.fadeTime = 1.0f;
        SR.PlaySE("EscDoorUnLock");
        TxM.Text("開いたぞ！", "The door opens!");
        yield return new WaitForSeconds(1.0f);

        FadeIn(GD.fadeTime, "D12doorOpen1Change");
        SR.PlaySE("EscDoorOpen");
        TxM.Text("脱出だ！","Escape!");
        yield return new WaitForSeconds(GD.fadeTime);

        FadeIn(GD.fadeTime, "D12doorOpen2Change");
        yield return new WaitForSeconds(GD.fadeTime);

        FadeIn(GD.fadeTime, "FadeInWhiteChange");
        yield return new WaitForSeconds(GD.fadeTime);
        // LoadScene finishes on the next frame, so the line after it still runs in this one.
        SceneManager.LoadScene("3_End");
        LaC.SetTouchBlockButton(false);

    }

    private void FadeOut(float time, string action)
    {
        iTween.ValueTo(gameObject, iTween.Hash("from", 1.0f, "to", 0f, "time", time, "onupdate", action));
    }

    private void FadeIn(float time, string action)
    {
        // iTween.ValueTo moves a number from 0 to 1 over time and calls the method named by action
        // on this GameObject with each value, so action must name a one-float method here such as
        // D12doorOpen1Change.
        iTween.ValueTo(gameObject, iTween.Hash("from", 0f, "to", 1.0f, "time", time, "onupdate", action));
    }

    private void D12doorOpen1Change(float alpha)
    {
        d12doorOpen1.alpha = alpha;
    }
    private void D12doorOpen2Change(float alpha)
    {
        d12doorOpen2.alpha = alpha;
    }

    private void FadeInWhiteChange(float alpha)
    {
        FadeInWhiteGp.alpha = alpha;
    }

    private void FadeOut2(float time, string action)
    {
        iTween.ValueTo(gameObject, iTween.Hash("from", 1.0f, "to", 0f, "time", time, "onupdate", action));
    }

    private void FadeOutBlackChange(float alpha)
    {
        FadeOutBlack.alpha = alpha;
    }

}
