using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Monetization;
using UnityEngine.UI;
using Xunit;

// The tests share the engine's static state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One test's scene: PlayerPrefs cleared, on Android with ads not yet initialised, the managers built
/// and started, what the stand-ins print captured; its objects are destroyed at the end.
/// </summary>
class Scene : Host, IDisposable
{
    readonly StringWriter output = new StringWriter();

    public Scene(bool isTest = true)
    {
        PlayerPrefs.DeleteAll();
        Application.platform = RuntimePlatform.Android;
        Monetization.isInitialized = false;
        Console.SetOut(output);
        Managers(isTest);
        Engine.Step();
    }

    public string Output => output.ToString();
    public static string DialogText => Dialog.Instance.GetComponent<Text>().text;
    public static AudioSource Music => AudioManager.Instance.GetComponent<AudioSource>();
    public static CanvasGroup Mask => BlackMask.Instance.GetComponent<CanvasGroup>();
    public static bool Blocked => Mask.blocksRaycasts;
    public static int Tip => PlayerPrefs.GetInt(TipsManager.TipsSaveKey);

    public int Count(string text) => Regex.Matches(Output, Regex.Escape(text)).Count;

    public void AssertAdShown() => Assert.Matches("showCubeAd|showInterteristalAd", Output);

    public static void Click(IPointerClickHandler target) => target.OnPointerClick(new PointerEventData());

    public void Dispose()
    {
        foreach (var root in Roots) UnityEngine.Object.Destroy(root);
    }
}
