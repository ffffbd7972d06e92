/*
 * A trigger whose opening also plays Clip, makes tipsID the current tip, and saves when needSave
 * is set. Awake replays a saved opening only when both GameManager.save and needSave are true.
 */
using UnityEngine;

public abstract class SimpleTrigger : BaseTrigger
{
    public bool needSave;
    public bool needToDestroyItem;
    public AudioClip mistkeClip;
    public string falseDialogKey = string.Empty;

    private void Awake()
    {
        if (GameManager.save && needSave)
        {
            Load();
        }
    }

    protected override void OnOpen()
    {
        AudioManager.Instance.GetPlayByAudioClip(Clip);
        TipsManager.Instance.SetTipsById(tipsID);
        BaseOpen();
        if (needSave)
        {
            Save();
        }
    }
}
