/*
 * Bridges to ad functions on the current Android activity, which Init fetches through UnityPlayer.
 * Init passes the activity the app and ad ids, the cube ad height and the delay, then schedules an
 * interstitial load five seconds later. Each show, hide and load method forwards a method name to
 * that Java object. Each does nothing if the object was never fetched, for example when Init threw
 * before the activity was reached.
 */
using UnityEngine;


public class GDTAdsMgr :MonoSingleton<GDTAdsMgr>
{
   
    private string appId = "YOUR_GDT_APP_ID";
    private string bannerAdId = string.Empty;
    private string cubeAdId = "YOUR_GDT_CUBE_AD_ID";
    private string interstitialId = "YOUR_GDT_INTERSTITIAL_AD_ID";

    private string cubeAd_Height = "320";                 // 插屏广告的高度，不是必须的
    private string delay = "120000";                            // 两次广告展示的间隔

    AndroidJavaClass mAndroidJavaClass;
    AndroidJavaObject mAndroidJavaObject;


    protected override void Awake()
    {
        base.Awake();
        // Awake runs OnSingletonInit through Instance, so Init runs as soon as this component
        // wakes.
        Instance.OnSingletonInit();

    }

    protected override void OnSingletonInit()
    {
        base.OnSingletonInit();
        Init();
    }

    /// <summary>
    /// 初始化广告
    /// </summary>
    void Init()
    {
        try
        {
            mAndroidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            mAndroidJavaObject = mAndroidJavaClass.GetStatic<AndroidJavaObject>("currentActivity");
            mAndroidJavaObject.Call("SetGDTAdsArg", appId, bannerAdId, cubeAdId, interstitialId, cubeAd_Height, delay);
            // Invoke finds the method by its name string, so renaming LoadInterstitialAd silently
            // stops this delayed load.
            Invoke("LoadInterstitialAd", 5f);

        }
        catch (System.Exception e)
        {
            Debug.LogWarning(e.Message);
        }
    }

    /// <summary>
    ///  展示banner广告
    /// </summary>
    public void ShowBannerAd()
    {
        mAndroidJavaObject?.Call("showBannerAd");
    }

    /// <summary>
    ///  关闭banner广告
    /// </summary>
    public void HideBannerAd()
    {
        mAndroidJavaObject?.Call("hideBannerAd");
    }
    /// <summary>
    /// 插屏广告
    /// </summary>
    public void ShowInterstitialAd()
    {
        mAndroidJavaObject?.Call("showInterteristalAd");
    }
    /// <summary>
    /// 加载插屏广告
    /// </summary>
    public void LoadInterstitialAd()
    {
        mAndroidJavaObject?.Call("loadInterteristalAd");
    }
    /// <summary>
    /// 展示插屏广告
    /// </summary>
    public void ShowCubeAd()
    {
        mAndroidJavaObject?.Call("showCubeAd");
        Debug.Log("ShowCubeAd");
    }
    /// <summary>
    /// 关闭插屏广告
    /// </summary>
    public void HideCubeAd()
    {
        mAndroidJavaObject?.Call("hideCubeAd");
        Debug.Log("HideCubeAd");
    }



    void ResumeGame()
    {
        // Setting timeScale to zero also freezes WaitForSeconds coroutines until it is set back to
        // 1.
        Time.timeScale = 1;     //恢复游戏进行
    }
    void PauseGame()
    {
        Time.timeScale = 0;     // 暂停游戏运行
    }


}
