/*
 * Shows lines of text looked up by key, from a table that Awake fills from the DialogInfoList JSON
 * resource. The Text component must already be on the object when Awake runs. ShowDialogByKey
 * shows a line and schedules Hide two seconds later. Each show or hide first cancels any pending
 * Hide, so a newer line gets its own full two seconds.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DialogInfo
{
    public string key;
    public string text;
}

public class JsonObjectDialogInfoList
{
    public DialogInfo[] DialogInfoList;
}

public class Dialog : MonoBehaviour
{
    public static Dialog Instance;
    private Text text;
    Dictionary<string, string> dialogDictionary = new Dictionary<string, string>();

    private void Awake()
    {
        Instance = this;
        text = GetComponent<Text>();
        TextAsset textAsset = Resources.Load<TextAsset>("DialogInfoList");
        JsonObjectDialogInfoList js = JsonUtility.FromJson<JsonObjectDialogInfoList>(textAsset.text);
        foreach (var item in js.DialogInfoList)
        {
            // Dictionary.Add throws on a repeated key, so every key in the JSON must be unique.
            dialogDictionary.Add(item.key, item.text);
        }
    }

    /// <summary>
    /// Shows the line and hides it after two seconds.
    /// </summary>
    public void ShowDialogByKey(string key)
    {
        ShowDialogByKeyDontHide(key);
        // Invoke finds Hide by its name, so renaming Hide would leave lines on screen.
        Invoke("Hide", 2f);
    }

    public void ShowDialogByKeyDontHide(string key)
    {
        CancelInvoke("Hide");
        // A key that is not in the table gives null through GetValue, and the text is set to that.
        text.text = dialogDictionary.GetValue(key);
    }

    public void Hide()
    {
        CancelInvoke("Hide");
        text.text = string.Empty;
    }
}
