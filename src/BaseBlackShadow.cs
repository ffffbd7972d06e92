/*
 * Shows a one-time overlay. On its first appearance it plays a clip and saves a PlayerPrefs flag.
 * It then waits showLengthTime seconds, fades its CanvasGroup alpha to zero and deactivates
 * itself. Awake reads the saved flag when saving is on, so Start can hide the overlay at once if
 * it was shown before.
 */
using System.Collections;
using UnityEngine;

public class BaseBlackShadow : MonoBehaviour
{
    public float showLengthTime;
    public AudioClip clip;
    public bool hasShow;
    public int blackShadowSaveID;

    private CanvasGroup cg;


    private void Awake()
    {

        // The CanvasGroup is added before Start so that Hide and AutoClose can use cg. Turning
        // raycast blocking off lets clicks pass through the overlay.
        cg = gameObject.AddComponent<CanvasGroup>();
        cg.blocksRaycasts = false;
        if (GameManager.save)
        {
            Load();
        }
    }

    private void Start()
    {
        ShowDarkShadow();

    }

    protected virtual void ShowDarkShadow()
    {
        if (hasShow)
        {
            Hide();
            gameObject.SetActive(false);
            return;
        }

        AudioManager.Instance.GetPlayByAudioClip(clip);
        hasShow = true;
        Save();
        StartCoroutine(AutoClose());
    }

    protected IEnumerator AutoClose()
    {
        yield return new WaitForSeconds(showLengthTime);
        //缓慢渐变透明度
        while (cg.alpha > 0)
        {
            // Each frame lowers alpha by 0.05, so a fade from 1 takes about 20 frames.
            cg.alpha -= 0.05f;
            yield return new WaitForEndOfFrame();
        }
        gameObject.SetActive(false);
    }

    protected void Save()
    {
        PlayerPrefs.SetInt("BlackShadow" + blackShadowSaveID, 1);

    }

    protected void Load()
    {
        int i = PlayerPrefs.GetInt("BlackShadow" + blackShadowSaveID);
        if (i == 1)
        {
            hasShow = true;
        }
    }


    protected void Show()
    {
        cg.alpha = 1;
    }

    protected void Hide()
    {
        cg.alpha = 0;
    }



}
