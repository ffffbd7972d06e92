/*
 * Places inventory items into picture slots. Each click uses the first held item from idArray and
 * shows its matching picture, and the pattern is saved after every change. Once all pictures show,
 * the trigger opens, becomes draggable and shows one of two ads.
 */
using UnityEngine;

public class NewspaperTrigger : BaseTrigger
{
    public GameObject[] pictureArray;
    public int[] idArray;


    private void Awake()
    {
        if (GameManager.save)
        {
            Load();
        }
    }
    protected override void OnClick()
    {
        for (int i = 0; i < idArray.Length; i++)
        {
            if (Knapsack.Instance.UseAndDestroy(idArray[i]))
            {
                pictureArray[i].SetActive(true);
                AudioManager.Instance.GetPlayByAudioClip(Clip);
                Check();
                break;
            }
        }
    }

    void Check()
    {
        Save();
        foreach (var item in pictureArray)
        {
            if (!item.activeSelf)
            {
                return;
            }
        }
        OnOpen();
    }

    protected override void OnOpen()
    {
        AudioManager.Instance.GetPlayByAudioClip(Clip);
        gameObject.AddComponent<SimpleDrag>();
        BaseOpen();
        // Random.Range with ints excludes the upper bound, so it returns 1 or 2 and each ad has an
        // even chance.
        if (Random.Range(1, 3) > 1)
        {
            GetComponent<GDTAdsMgr>().ShowCubeAd();
        }
        else
        {
            GetComponent<GDTAdsMgr>().ShowInterstitialAd();
        }
    }

    protected override void Save()
    {
        string state = string.Empty;
        for (int i = 0; i < pictureArray.Length; i++)
        {
            if (pictureArray[i].activeSelf)
            {
                // Each picture adds one digit, so four pictures with the first and third showing
                // save as "1010".
                state += 1;
            }
            else
            {
                state += 0;
            }
        }
        PlayerPrefs.SetString("Trigger" + gameObject.name + ID, state);
    }

    protected override void Load()
    {
        string state = PlayerPrefs.GetString("Trigger" + gameObject.name + ID);
        if (state==string.Empty)
        {
            return;
        }
        for (int i = 0; i < state.Length; i++)
        {
            if (int.Parse(state[i].ToString()) == 1)
            {
                pictureArray[i].SetActive(true);
            }
        }
        // "1111" means four pictures were all restored. Only the drag component is added back,
        // without BaseOpen or an ad.
        if (state== "1111")
        {
            gameObject.AddComponent<SimpleDrag>();
        }
    }
}
