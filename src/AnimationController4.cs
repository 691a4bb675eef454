/*
 * Plays a horizontal slide between four rotating images when the left or right button is pressed.
 * A clone of the current image moves off one side while a clone of the next image moves to the
 * centre; the next image is loaded from Resources by the index dirID. Each clone is an ImageMain
 * copy inside a mask copy under Movebase, and its MoveTo callback destroys the mask together with
 * its child image. ImageMainFix gets the new sprite at once, so it holds the target image before
 * either move ends.
 */
using UnityEngine;
using UnityEngine.UI;

public class AnimationController4 : MonoBehaviour
{

    public GameObject ImageMainFix;

    public GameObject Movebase;

    public GameObject ImageMain;

    public GameObject MaskLeft;

    public GameObject MaskRight;

    public GameObject MaskMain;

    /// <summary>
    /// Duration given to every MoveTo call here, so the outgoing and incoming clones of one press
    /// move in step.
    /// </summary>
    float moveSpeed = 0.3f;
    /// <summary>
    /// Index of the shown image, kept in 0..3 by both handlers; the sprite path is "Image/1" plus
    /// this value, so 2 loads "Image/12".
    /// </summary>
    int dirID = 1;


    public void BtnRightPushed()
    {

        GameObject MaskMain_ = Instantiate(MaskMain);
        MaskMain_.transform.SetParent(Movebase.transform, false);

        GameObject NowImageMain = Instantiate(ImageMain);
        NowImageMain.transform.SetParent(MaskMain_.transform, false);
        NowImageMain.GetComponent<Image>().sprite = Resources.Load<Sprite>("Image/1" + dirID);

        Vector2 endPos = MaskMain_.GetComponent<RectTransform>().anchoredPosition;
        // The outgoing clone travels left by this object's full width; a width of 640 gives an end
        // x of -640.
        endPos.x = -GetComponent<RectTransform>().rect.width;
        MaskMain_.GetComponent<RectTransform>().MoveTo(endPos, moveSpeed, 0f, iTween.EaseType.easeOutSine, () =>
        {
            Destroy(MaskMain_);
        });

        dirID++;
        // Wraps forward, so 3 becomes 0 and four presses return to the first image.
        if (dirID > 3) dirID = 0;


        GameObject MaskRight_ = Instantiate(MaskRight);
        MaskRight_.transform.SetParent(Movebase.transform, false);

        GameObject ImageMain_ = Instantiate(ImageMain);
        ImageMain_.transform.SetParent(MaskRight_.transform, false);

        var loadSprite = Resources.Load<Sprite>("Image/1" + dirID);
        ImageMain_.GetComponent<Image>().sprite = loadSprite;
        ImageMainFix.GetComponent<Image>().sprite = loadSprite;

        Vector2 endPos_ = MaskRight_.GetComponent<RectTransform>().anchoredPosition;
        // Only x is reset to 0 and the mask prefab's own y is kept, so the incoming clone lands
        // centred horizontally.
        endPos_ = new Vector2(0f, endPos_.y);
        MaskRight_.GetComponent<RectTransform>().MoveTo(endPos_, moveSpeed, 0f, iTween.EaseType.easeOutSine, () =>
        {
            Destroy(MaskRight_);
        });
    }

    public void BtnLeftPushed()
    {
        GameObject MaskMain_ = Instantiate(MaskMain);
        MaskMain_.transform.SetParent(Movebase.transform, false);

        GameObject NowImageMain = Instantiate(ImageMain);
        NowImageMain.transform.SetParent(MaskMain_.transform, false);
        NowImageMain.GetComponent<Image>().sprite = Resources.Load<Sprite>("Image/1" + dirID);

        Vector2 endPos = MaskMain_.GetComponent<RectTransform>().anchoredPosition;
        endPos.x = GetComponent<RectTransform>().rect.width;
        MaskMain_.GetComponent<RectTransform>().MoveTo(endPos, moveSpeed, 0f, iTween.EaseType.easeOutSine, () =>
        {
            Destroy(MaskMain_);
        });



        dirID--;
        // Wraps backward, so 0 becomes 3, mirroring BtnRightPushed.
        if (dirID < 0) dirID = 3;



        GameObject MaskLeft_ = Instantiate(MaskLeft);
        MaskLeft_.transform.SetParent(Movebase.transform, false);

        GameObject ImageMain_ = Instantiate(ImageMain);
        ImageMain_.transform.SetParent(MaskLeft_.transform, false);

        var loadSprite = Resources.Load<Sprite>("Image/1" + dirID);
        ImageMain_.GetComponent<Image>().sprite = loadSprite;
        ImageMainFix.GetComponent<Image>().sprite = loadSprite;

        Vector2 endPos_ = MaskLeft_.GetComponent<RectTransform>().anchoredPosition;
        endPos_ = new Vector2(0f, endPos_.y);
        MaskLeft_.GetComponent<RectTransform>().MoveTo(endPos_, moveSpeed, 0f, iTween.EaseType.easeOutSine, () =>
        {
            Destroy(MaskLeft_);
        });
    }

}
