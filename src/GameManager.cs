using UnityEngine;

public class GameManager : MonoBehaviour
{
    public const string TipsCountSaveKey = "tipsCountSaveKey";
    public static GameManager Instance;
    public bool isTest = true;
    public static bool save=true;
    public int tipsCount { get; private set; }

    public event System.Action<int> onCountChenged;

    private void Awake()
    {
        onCountChenged += SavetTipsCount;
        Instance = this;
        if (isTest)
        {
            tipsCount = 50;
        }
        else
        {
            tipsCount = PlayerPrefs.GetInt(TipsCountSaveKey);
        }
    }

    private void OnApplicationQuit()
    {
        SavetTipsCount(tipsCount);
    }

    public void  GetTipsCount(int num)
    {
        tipsCount += num;
        onCountChenged?.Invoke(tipsCount);
    }
    public bool UseTipsCount()
    {
        if (tipsCount >= 1)
        {
            tipsCount--;
            onCountChenged?.Invoke(tipsCount);
            return true;
        }
        return false;
    }

    public void SavetTipsCount(int num)
    {
        PlayerPrefs.SetInt(TipsCountSaveKey, num);
    }

    public void SavetTipsCount()
    {
        PlayerPrefs.SetInt(TipsCountSaveKey, tipsCount);
    }
}
