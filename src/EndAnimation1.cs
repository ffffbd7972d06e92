/*
 * Runs an ending sequence while BlackMask input is stopped. It shows the ceiling and a dialog,
 * then twice waits for a mask transition before changing scenes. Finally it returns to the start
 * panel, shows an ad and restores input.
 */
using System.Collections;
using UnityEngine;

public class EndAnimation1 : MonoBehaviour
{
    public AudioClip clip;
    public static EndAnimation1 Instance;
    private GameObject ceiling;

    private void Awake()
    {
        Instance = this;
        ceiling = transform.Find("ceiling").gameObject;

    }

    public void ShowEndAnimation1()
    {
        StartCoroutine(Show());
    }

    IEnumerator Show()
    {
        ceiling.SetActive(true);
        BlackMask.Instance.StopInteractable();
        BlackMask.Instance.Show();

        Dialog.Instance.ShowDialogByKey("ZM5");
        yield return new WaitForSeconds(2.5f);
        BlackMask.Instance.ShowAndHide();
        // Each ShowAndHide is followed by a wait on IsBlock, so the next object or scene change
        // runs only after that check passes.
        yield return new WaitUntil(() => BlackMask.Instance.IsBlock());
        ceiling.SetActive(false);
        ScenesManager.Instance.ChangeSceneNoMask("j2-1");

        Dialog.Instance.ShowDialogByKey("ZM4");
        yield return new WaitForSeconds(2.5f);
        BlackMask.Instance.ShowAndHide();
        yield return new WaitUntil(() => BlackMask.Instance.IsBlock());
        ScenesManager.Instance.ChangeSceneNoMask("s0");
        AudioManager.Instance.GetPlayByAudioClip(clip);

        yield return new WaitForSeconds(2f);
        BlackMask.Instance.ShowAndHide();
        yield return new WaitUntil(() => BlackMask.Instance.IsBlock());
        UIManager.Instance.ChangeShowPanel("StartPanel");//切换为首页

        if (Random.Range(1, 3) > 1)//插屏广告
        {
            GetComponent<GDTAdsMgr>().ShowCubeAd();
        }
        else
        {
            GetComponent<GDTAdsMgr>().ShowInterstitialAd();
        }

        // Input comes back only here, so the StopInteractable call at the start holds for the
        // whole sequence.
        BlackMask.Instance.RestoreInteractable();
    }
}
