/*
 * Opens once on click, and isOpen blocks repeat clicks. Load restores the opened state and the
 * tips when the saved value is 1.
 */
using UnityEngine;

public class PoolTrigger : SimpleTrigger
{

    bool isOpen;
    protected override void OnClick()
    {
        if (!isOpen)
        {
            OnOpen();
            isOpen = true;
        }
    }
    protected override void Load()
    {
        int i = PlayerPrefs.GetInt("Trigger" + gameObject.name + ID);
        if (i == 1)
        {
            TipsManager.Instance.SetTipsById(tipsID);
            BaseOpen();
            isOpen = true;
        }
    }
}
