/*
 * Holds the player's tip count and keeps it in PlayerPrefs. Every add or use raises
 * onCountChanged, which Awake wires to SaveTipsCount, so each change is written at once; quitting
 * writes the count again.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
    public const string TipsCountSaveKey = "tipsCountSaveKey";
    public static GameManager Instance;
    public bool isTest = true;
    public static bool save=true;
    public int tipsCount { get; private set; }

    public event System.Action<int> onCountChanged;

    private void Awake()
    {
        onCountChanged += SaveTipsCount;
        Instance = this;
        // Test mode starts with 50 tips and ignores the saved value. Otherwise a missing key reads
        // as 0.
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
        SaveTipsCount(tipsCount);
    }

    public void AddTipsCount(int num)
    {
        tipsCount += num;
        onCountChanged?.Invoke(tipsCount);
    }
    /// <summary>
    /// Spends one tip and returns true, or returns false at zero and leaves the count unchanged.
    /// </summary>
    public bool UseTipsCount()
    {
        if (tipsCount >= 1)
        {
            tipsCount--;
            onCountChanged?.Invoke(tipsCount);
            return true;
        }
        return false;
    }

    public void SaveTipsCount(int num)
    {
        PlayerPrefs.SetInt(TipsCountSaveKey, num);
    }

    public void SaveTipsCount()
    {
        PlayerPrefs.SetInt(TipsCountSaveKey, tipsCount);
    }
}
