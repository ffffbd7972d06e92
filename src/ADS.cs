/*
 * Plays a rewarded video through Unity Monetization and gives the player one tip when the video is
 * watched to the end. Start starts the service, a button calls ShowRewardedAd, and the finish
 * callback decides whether to reward.
 */
using UnityEngine;
using UnityEngine.Monetization;
using UnityEngine.UI;

[RequireComponent(typeof(Button))]
public class ADS : MonoBehaviour
{
    public static ADS Instance;
    public string placementId = "rewardedVideo";
    string gameId = "YOUR_UNITY_ADS_GAME_ID";
    /// <summary>
    /// Only the first instance to start becomes Instance. Initialize runs only where Monetization
    /// is supported, and test mode is off.
    /// </summary>
    private void Start()
    {

        if (Instance == null)
        {
            Instance = this;
        }
        if (Monetization.isSupported)
        {
            Monetization.Initialize(gameId, false);
        }
    }

    public void ShowRewardedAd()
    {
        ShowAdCallbacks options = new ShowAdCallbacks();
        options.finishCallback = HandleShowResult;
        // If the placement is not ready or is not a show-ad placement, the cast gives null, so no
        // ad is shown and nothing is rewarded.
        ShowAdPlacementContent ad = Monetization.GetPlacementContent(placementId) as ShowAdPlacementContent;
        ad?.Show(options);
    }

    void HandleShowResult(ShowResult result)
    {
        if (result == ShowResult.Finished)
        {
            GameManager.Instance.AddTipsCount(1);
        }
        else if (result == ShowResult.Skipped)
        {
            Debug.LogWarning("The player skipped the video - DO NOT REWARD!");
        }
        else if (result == ShowResult.Failed)
        {
            Debug.LogError("Video failed to show");
        }
    }
}
