/*
 * A door that accepts any of three items. The first item in idArray that can be used opens the
 * matching toOpen entry, closes toClose, may destroy the item and plays the clip; if none can be
 * used, a mistake sound and dialog may play. The saved value is the index plus one, so zero, the
 * PlayerPrefs default, means nothing was opened.
 */
using UnityEngine;
using UnityEngine.UI;

public class LastDoor : SimpleTrigger
{
    public int[] idArray;


    private void Awake()
    {
        if (GameManager.save&&needSave)
        {
            Load();
        }
    }

    protected override void OnClick()
    {
        // Items are tried in idArray order, so the lowest index that can be used wins. idArray
        // needs at least three entries to reach the last check.
        if (Knapsack.Instance.UseItem(idArray[0]))
        {
            NewOnOpen(0);
            if (needToDestroyItem)
            {
                Knapsack.Instance.DestroyCurItem();
            }
            AudioManager.Instance.GetPlayByAudioClip(Clip);
            return;
        }

        if (Knapsack.Instance.UseItem(idArray[1]))
        {
            NewOnOpen(1);
            if (needToDestroyItem)
            {
                Knapsack.Instance.DestroyCurItem();
            }
            AudioManager.Instance.GetPlayByAudioClip(Clip);
            return;
        }
        if (Knapsack.Instance.UseItem(idArray[2]))
        {
            NewOnOpen(2);
            if (needToDestroyItem)
            {
                Knapsack.Instance.DestroyCurItem();
            }
            AudioManager.Instance.GetPlayByAudioClip(Clip);
            return;
        }

        if (mistkeClip != null)
        {
            AudioManager.Instance.GetPlayByAudioClip(mistkeClip);
        }
        if (falseDialogKey != string.Empty)
        {
            Dialog.Instance.ShowDialogByKey(falseDialogKey);
        }
        

    }

    protected override void OnOpen()
    {

    }

    /// <summary>
    /// Overridden as empty, so the saved value is written only by NewSave.
    /// </summary>
    protected override void Save()
    {

    }

    private void NewOnOpen(int num)
    {
        toOpen[num].SetActive(true);
        if (toClose != null)
        {
            foreach (var item in toClose)
            {
                item.SetActive(false);
            }
        }
        if (needSave)
        {
            // Example: opening with idArray[2] stores 3, and Load reads 3, subtracts one and
            // reopens toOpen[2].
            num++;
            NewSave(num);
        }
    }
    
    private void NewSave(int num)
    {
        PlayerPrefs.SetInt("Trigger" + gameObject.name + ID, num);
    }

    protected override void Load()
    {
        int i = PlayerPrefs.GetInt("Trigger" + gameObject.name + ID);
        if (i != 0)
        {
            i--;
            NewOnOpen(i);
        }
    }

}
