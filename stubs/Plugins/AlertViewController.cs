// Stand-in for the native dialog plugin: a dialog object with its text and one button per title given.
using UnityEngine;
using UnityEngine.UI;

public static class AlertViewController
{
    public static void Show(string title, string message, AlertViewOptions options)
    {
        GameObject dialog = new GameObject("AlertView");
        GameObject label = new GameObject("AlertText");
        label.AddComponent<Text>().text = title + "\n" + message;
        label.transform.SetParent(dialog.transform, false);
        AddButton(dialog, options.okButtonTitle, options.okButtonDelegate);
        AddButton(dialog, options.cancelButtonTitle, options.cancelButtonDelegate);
    }

    static void AddButton(GameObject dialog, string title, System.Action action)
    {
        if (title == null) return;
        GameObject button = new GameObject(title);
        button.transform.SetParent(dialog.transform, false);
        button.AddComponent<Button>().onClick.AddListener(() =>
        {
            if (action != null) action();
            Object.Destroy(dialog);
        });
    }
}
