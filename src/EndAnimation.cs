/*
 * Plays an ending that steps through three sprites with black-mask fades and sounds. It then
 * returns to the start panel, shows one of two ads and hides itself. Awake stores Instance and
 * deactivates the object, so ShowEndAnimation must activate it before starting the coroutine,
 * because a coroutine cannot start on an inactive object.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class EndAnimation : MonoBehaviour
{
    public static EndAnimation Instance;
    public Sprite[] endSprite;
    private Image image;

    private void Awake()
    {
        image = GetComponent<Image>();
        Instance = this;
        gameObject.SetActive(false);

    }

    public void ShowEndAnimation()
    {
        gameObject.SetActive(true);
        StartCoroutine(Show());
    }


    private IEnumerator Show()
    {
        AudioManager.Instance.GetPlayByName("心跳");
        image.sprite = endSprite[0];
        AudioManager.Instance.StopBG();
        BlackMask.Instance.Show(1f);
        yield return new WaitForSeconds(1.5f);
        BlackMask.Instance.Hide(1f);
        yield return new WaitForSeconds(1f);
        image.sprite = endSprite[1];
        BlackMask.Instance.Show(1f);
        yield return new WaitForSeconds(1.5f);
        BlackMask.Instance.Hide(1f);
        yield return new WaitForSeconds(1f);
        image.sprite = endSprite[2];
        BlackMask.Instance.Show(2f);
        AudioManager.Instance.GetPlayByName("惊悚音效");
        yield return new WaitForSeconds(3f);
        AudioManager.Instance.PlayBG();
        UIManager.Instance.ChangeShowPanel("StartPanel");//切换为首页

        // With int bounds, Random.Range leaves out the upper bound, so it returns 1 or 2 and each
        // ad type is chosen about half the time.
        if (Random.Range(1, 3) > 1)//插屏广告
        {
            GetComponent<GDTAdsMgr>().ShowCubeAd();
        }
        else
        {
            GetComponent<GDTAdsMgr>().ShowInterstitialAd();
        }

        gameObject.SetActive(false);


    }



}
