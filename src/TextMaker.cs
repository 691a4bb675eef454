/*
 * Writes messages to one label and picks the Japanese or English string by the system language.
 * Hint text rotates with the stored touch count, and item text is chosen by tag.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextMaker : MonoBehaviour
{
    [SerializeField] private Text ExplainLabel;
    /// <summary>
    /// jp and en hold the last pair passed to Text or UpdateExplainText.
    /// </summary>
    string jp = string.Empty;
    string en = string.Empty;

    public void MakeTextCommon()
    {
        // PlayerPrefs gives 0 for a missing key. Remainder 1 shows the search hint, 0 the button
        // hint, and 2 clears the label; a count of 5 gives 2.
        int touchCnt = PlayerPrefs.GetInt("touchCnt") % 3;
        switch (touchCnt)
        {
            case 1:
                UpdateExplainText("隅々まで探してみよう", "Let's search carefully");
                break;
            case 0:
                UpdateExplainText("上のボタンからヒントが見られるみたいだ", "It seems to can see a tip from the button above");
                break;
            default:
                UpdateExplainText(string.Empty, string.Empty);
                break;
        }
    }

    public void MakeItemText(string tagName)
    {

        // Tags not listed leave the label unchanged.
        switch (tagName)
        {
            case "_pencil3":
            case "_pencil4":
            case "_pencil5":
            case "_pencil6":
                Text("色えんぴつだ。", "It is a color pencil.");
                break;
            case "_erasor":
                Text("消しゴムだ。", "It is an eraser.");
                break;
            case "_dial":
                Text("ダイヤルだ。", "It's a dial.");
                break;
            case "_escKey":
                Text("鍵だ！", "It's the key!");
                break;


        }
    }

    public void UpdateExplainText(string jp_, string en_)
    {
        jp = jp_; en = en_;
        if (Application.systemLanguage == SystemLanguage.Japanese)
        {
            ExplainLabel.text = jp;
        }
        else
        {
            ExplainLabel.text = en;
        }
    }

    /// <summary>
    /// Writes the string as given whatever the language and leaves jp and en unchanged.
    /// </summary>
    public void Text(string jp_)
    {
        ExplainLabel.text = jp_;


    }
    public void Text(string jp_, string en_)
    {
        jp = jp_; en = en_;
        if (Application.systemLanguage == SystemLanguage.Japanese)
        {
            ExplainLabel.text = jp;
        }
        else
        {
            ExplainLabel.text = en;
        }
    }


}
