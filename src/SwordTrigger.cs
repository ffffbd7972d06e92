/*
 * Plays the ending once both grail and wool are active. The sword rises and fades out as cg2 fades
 * in, then cg3 fades in, and after one second the start panel returns with one of two ads.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class SwordTrigger : BaseTrigger
{
    public GameObject grail;
    public GameObject wool;
    public GameObject sword;
    public GameObject EndAnimation3;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    protected override void OnClick()
    {
        if (grail.activeSelf && wool.activeSelf)
        {
            StartCoroutine(Show());
        }
    }
    public CanvasGroup cg2;
    public CanvasGroup cg3;
    IEnumerator Show()
    {
        // Input stays blocked from here until the last line. The music mute setting is set to
        // false here and to true at the end.
        AudioManager.Instance.SetMuteMusic(false);
        BlackMask.Instance.StopInteractable();
        sword.transform.DOLocalMoveY(100, 3);
        yield return new WaitForSeconds(1f);
        CanvasGroup cg1 = sword.GetComponent<CanvasGroup>();
        // Each step changes alpha by 0.02 and waits two frames, so a fade from 1 to 0 takes 50
        // steps, about 100 frames.
        while (cg1.alpha > 0)
        {
            cg1.alpha -= 0.02f;
            cg2.alpha += 0.02f;
            yield return new WaitForEndOfFrame();
            yield return new WaitForEndOfFrame();
        }
        while (cg3.alpha < 1)
        {
            cg3.alpha += 0.02f;
            yield return new WaitForEndOfFrame();
            yield return new WaitForEndOfFrame();
        }
        yield return new WaitForSeconds(1f);
        cg3.alpha = 0f;
        UIManager.Instance.ChangeShowPanel("StartPanel");

        if (Random.Range(1, 3) > 1)
        {
            GetComponent<GDTAdsMgr>().ShowCubeAd();
        }
        else
        {
            GetComponent<GDTAdsMgr>().ShowInterstitialAd();
        }
        AudioManager.Instance.SetMuteMusic(true);
        BlackMask.Instance.RestoreInteractable();
    }

    protected override void OnOpen()
    {

    }
}
