/*
 * Base for screen components that looks up its RectTransform once and reuses it; Title is virtual,
 * returns an empty string by default and ignores assignments.
 */
using UnityEngine;


[RequireComponent(typeof(RectTransform))]
public class ViewController : MonoBehaviour {

    // キャッシュ用
    private RectTransform cachedRectTransform;
    // 画面タイトル
    public virtual string Title
    {
        set
        {
            
        }
        get
        {
            return string.Empty;
        }

    }

    // キャッシュしたRectTransformを外部公開するコンポーネント
    public RectTransform CachedRectTransform
    {
        get
        {
            if (cachedRectTransform == null)
            {
                cachedRectTransform = GetComponent<RectTransform>();
            }
            return cachedRectTransform;
        }
    }
}
