/*
 * Unity IAP purchase callbacks that add tips through GameManager and close a wait panel that is
 * shown while the purchase runs.
 */
using UnityEngine;
using UnityEngine.Purchasing;
public class IAPManager : MonoBehaviour
{
    public GameObject waitPanel;
    /// <summary>
    /// 显示一个等待的面板
    /// </summary>
    public void ShowWaitPanel()
    {
        // Cancelling first restarts the 10-second auto-hide, so a second call keeps the panel up
        // for a full 10 seconds from that call.
        CancelInvoke("HideWaitPanel");
        waitPanel.SetActive(true);
        Invoke("HideWaitPanel", 10);
    }

    void HideWaitPanel()
    {
        waitPanel.SetActive(false);
    }

    /// <summary>
    /// The three completion handlers differ only in the number of tips they give: 2, 5 and 9.
    /// </summary>
    public void OnPurchaseComplete1(Product product)
    {
        AudioManager.Instance.GetPlayByName("click");
        GameManager.Instance.AddTipsCount(2);
        HideWaitPanel();
    }
    public void OnPurchaseComplete2(Product product)
    {
        AudioManager.Instance.GetPlayByName("click");
        GameManager.Instance.AddTipsCount(5);
        HideWaitPanel();
    }
    public void OnPurchaseComplete3(Product product)
    {
        AudioManager.Instance.GetPlayByName("click");
        GameManager.Instance.AddTipsCount(9);
        HideWaitPanel();
    }
    /// <summary>
    /// Plays the click sound and closes the panel without giving tips.
    /// </summary>
    public void OnPurchaseRemove(Product product)
    {
        AudioManager.Instance.GetPlayByName("click");
        HideWaitPanel();
    }
    public void OnPurchaseFailed(Product product, PurchaseFailureReason reason)
    {
        HideWaitPanel();
    }
}
