/*
 * A letter lock. Each button index cycles its Text through the characters of the matching strArray
 * entry. After every click, the Texts are joined and compared with each target string. A match
 * sets a tip, blocks clicks for one second while the open clip plays, then shows the openArray
 * entry with the matched target's index, hides close and shows an ad.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class LettersBox : MonoBehaviour
{
    public int tipsID;
    [Tooltip("目标的字符串")]
    public string[] targetStrArray;

    public Text[] textList;
    [Tooltip("按键会顺序显示的字符")]
    public string[] strArray;
    public AudioClip clickClip;
    public AudioClip openClip;
    [Tooltip("当通过时去设置显示的物体")]
    public GameObject[] openArray;
    public GameObject close;

    private int[] numList = new int[4];

    private CanvasGroup cg;

    private void Start()
    {
        cg = gameObject.AddComponent<CanvasGroup>();
    }

    public void OnClick(int i)
    {
        AudioManager.Instance.GetPlayByAudioClip(clickClip);
        // Example: with strArray[i] = "ABC", clicks move numList[i] to 1, 2, then 0, showing B, C,
        // then A. numList holds four slots, so i must be 0 to 3.
        numList[i]++;
        if (numList[i] == strArray[i].Length)
        {
            numList[i] = 0;
        }
        textList[i].text = strArray[i][numList[i]].ToString();


        StartCoroutine(Check());
    }   

    IEnumerator Check()
    {
        string str = string.Empty;
        foreach (var item in textList)
        {
            str += item.text;
        }

        for (int i = 0; i < targetStrArray.Length; i++)
        {
            if (str == targetStrArray[i])
            {
                TipsManager.Instance.SetTipsById(tipsID);
                cg.blocksRaycasts = false;
                AudioManager.Instance.GetPlayByAudioClip(openClip);
                yield return new WaitForSeconds(1f);
                cg.blocksRaycasts = true;
                openArray[i].SetActive(true);
                close.SetActive(false);
                if (Random.Range(1, 3) > 1)//插屏广告
                {
                    GetComponent<GDTAdsMgr>().ShowCubeAd();
                }
                else
                {
                    GetComponent<GDTAdsMgr>().ShowInterstitialAd();
                }
                break;
            }
        }
    }
}
