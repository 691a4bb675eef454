/*
 * On start, keeps the Text as authored on Japanese systems; otherwise it sets textEnglish and
 * changes the font size only when fontSizeEnglish is nonzero.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextLocalizer : MonoBehaviour {
    [Multiline]
    public string textEnglish;
    public int fontSizeEnglish;

    void Start () {
        Text tex=GetComponent<Text>();
        if (Application.systemLanguage == SystemLanguage.Japanese)
        {

        }
        else
        {
            tex.text = textEnglish;
            if (fontSizeEnglish != 0) tex.fontSize = fontSizeEnglish;

        }
    }
}
