// Stand-in for Unity's UI components (UnityEngine.UI): Image, RawImage, Text and Button.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Image : MonoBehaviour
    {
        public Sprite sprite;
        public Color color = new Color(1f, 1f, 1f, 1f);
    }

    public class RawImage : MonoBehaviour
    {
        public Texture texture;

        public void SetNativeSize()
        {
            if (texture != null) GetComponent<RectTransform>().sizeDelta = new Vector2(texture.width, texture.height);
        }
    }

    public class Text : MonoBehaviour
    {
        public string text;
        /// <summary>
        /// Starts at 0 here, where a new Unity Text has 14.
        /// </summary>
        public int fontSize;
    }

    public class Button : MonoBehaviour
    {
        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        public class ButtonClickedEvent
        {
            readonly List<Action> listeners = new List<Action>();

            public void AddListener(Action call) => listeners.Add(call);

            public void Invoke()
            {
                foreach (Action call in listeners.ToArray()) call();
            }
        }
    }
}
