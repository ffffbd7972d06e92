/*
 * Plays a knife ending with BlackMask input stopped, calling SetMuteMusic(false) first and
 * SetMuteMusic(true) at the end. It shows a backdrop, then fires the knife-light animation and a
 * blood image with their clips, 0.3 seconds apart. After that it clears them, returns to the start
 * panel, shows an ad and restores input. The sequence starts through ShowEndAnimation on the
 * static Instance, or by pressing Z in Update.
 */
using System.Collections;
using UnityEngine;

public class EndAnimation2 : MonoBehaviour
{
    public AudioClip clipk;
    public AudioClip clipb;
    public AudioClip clipj;
    public static EndAnimation2 Instance;
    private GameObject black;
    private GameObject bg;
    private UGUIAnimation knifeLight;
    private GameObject blood;
    private void Awake()
    {
        Instance = this;
        black = transform.Find("black").gameObject;
        bg = transform.Find("bg").gameObject;
        // The child is found by the name kniftlight exactly as spelled, so renaming it in the
        // hierarchy breaks this lookup.
        knifeLight = transform.Find("kniftlight").GetComponent<UGUIAnimation>();
        blood = transform.Find("blood").gameObject;
    }

    public void ShowEndAnimation()
    {
        StartCoroutine(Show());
    }

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Z))
        {
            ShowEndAnimation();
        }
    }

    IEnumerator Show()
    {
        AudioManager.Instance.SetMuteMusic(false);
        BlackMask.Instance.StopInteractable();
        BlackMask.Instance.Show();
        black.SetActive(true);
        bg.SetActive(true);
        AudioManager.Instance.GetPlayByAudioClip(clipj);
        yield return new WaitForSeconds(2f);
        bg.SetActive(false);
        knifeLight.DoAnim();
        AudioManager.Instance.GetPlayByAudioClip(clipk);
        yield return new WaitForSeconds(0.3f);
        blood.SetActive(true);
        AudioManager.Instance.GetPlayByAudioClip(clipb);
        // The two waits add up to 1.3 seconds of blood on screen before both overlays are cleared.
        yield return new WaitForSeconds(0.3f);
        yield return new WaitForSeconds(1f);
        blood.SetActive(false);
        black.SetActive(false);
        UIManager.Instance.ChangeShowPanel("StartPanel");//切换为首页

        if (Random.Range(1, 3) > 1)//插屏广告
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



}
