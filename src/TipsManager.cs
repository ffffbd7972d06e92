using UnityEngine;

public class TipsManager : MonoBehaviour
{
    public const string TipsSaveKey = "tipsSaveKey";
    public static TipsManager Instance;

    private void Awake()
    {
        Instance = this;
    }

    public void SetTipsById(int id)
    {
        PlayerPrefs.SetInt(TipsSaveKey, id);
    }

    /// <summary>
    /// The hint button: spends a hint and shows the current tip; with no hint left nothing shows.
    /// </summary>
    public void ShowTips()
    {
        if (GameManager.Instance.UseTipsCount())
        {
            Dialog.Instance.ShowDialogByKey("Tips" + PlayerPrefs.GetInt(TipsSaveKey));
        }
    }
}
