/*
 * Moves a RectTransform's anchored position to a target with easing. MoveTo adds a fresh
 * RectTransformMover, whose coroutine waits the delay and then reads the start position. iTween
 * then sends an eased value from 0 to 1 to MoveStep each frame. MoveStep interpolates between
 * start and target and, at 1, calls onComplete and removes the mover.
 */
using UnityEngine;
using System;
using System.Collections;

//RectTransformをイージングで移動させる拡張
public static class RectTransformExtension
{
    public static void MoveTo(this RectTransform rectTransform, Vector2 to, float time, float delay, iTween.EaseType easeType, Action onComplete)
    {
        RectTransformMover mover = rectTransform.gameObject.AddComponent<RectTransformMover> ();
        mover.StartCoroutine (mover.Move (to, time, delay, easeType, onComplete));
    }
}

//移動中のRectTransformに付けて、iTweenの値で位置を更新する
public class RectTransformMover : MonoBehaviour
{
    Vector2 from;
    Vector2 to;
    Action onComplete;

    public IEnumerator Move(Vector2 to_, float time, float delay, iTween.EaseType easeType, Action onComplete_)
    {
        yield return new WaitForSeconds (delay);
        from = GetComponent<RectTransform> ().anchoredPosition;
        to = to_;
        onComplete = onComplete_;
        iTween.ValueTo (gameObject, iTween.Hash ("from", 0f, "to", 1f, "time", time, "easetype", easeType, "onupdate", "MoveStep"));
    }

    void MoveStep(float t)
    {
        // Example: from (0,0) to (640,0) with t 0.5 gives (320,0).
        GetComponent<RectTransform> ().anchoredPosition = new Vector2 (from.x + (to.x - from.x) * t, from.y + (to.y - from.y) * t);
        //終わったら外す　同じ物をまた動かすとき、前の移動が一緒に呼ばれないように
        if (t >= 1f) {
            onComplete ();
            Destroy (this);
        }
    }
}
