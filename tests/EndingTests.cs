/*
 * Drives the three ending sequences, and the sword puzzle that leads into one, through a simulated
 * scene. Time advances with Engine.Run, and the tests read results from the dialog text, the shown
 * child, the music source and the captured output. Each test builds its component with
 * Scene.Build: the callback fills fields before the component runs, and the trailing names add
 * child objects that are found later with transform.Find. ZM5 and ZM4 are the dialog lines the
 * first ending is expected to show.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class EndingTests
{
    const string ZM5 = "Where am I? The ceiling is so close...";
    const string ZM4 = "I have to get out of this house.";

    [Fact]
    public void EndingShowsThreePicturesThenTheStartPanelAndAnAd()
    {
        using var s = new Scene();
        var end = s.Build<EndAnimation>("EndAnimation", e =>
        {
            e.gameObject.AddComponent<Image>();
            e.gameObject.AddComponent<GDTAdsMgr>();
            e.endSprite = new[] { new Sprite { name = "a" }, new Sprite { name = "b" }, new Sprite { name = "c" } };
        });
        // The ending object starts hidden; ShowEndAnimation is expected to activate it and to
        // deactivate it again once the start panel is up.
        Assert.False(end.gameObject.activeSelf);
        end.ShowEndAnimation();
        var image = end.GetComponent<Image>();
        Assert.Equal("a", image.sprite.name);
        Assert.False(Scene.Music.isPlaying);
        // Sprite timing, traced from the waits: a at 0 s, b by 3 s, c by 5.5 s, and the start
        // panel with music back on by 8.5 s.
        Engine.Run(3f);
        Assert.Equal("b", image.sprite.name);
        Engine.Run(2.5f);
        Assert.Equal("c", image.sprite.name);
        Engine.Run(3f);
        Assert.Equal("StartPanel", Host.Shown(UIManager.Instance));
        Assert.True(Scene.Music.isPlaying);
        s.AssertAdShown();
        Assert.False(end.gameObject.activeSelf);
    }

    [Theory, InlineData(RuntimePlatform.Android), InlineData(RuntimePlatform.WindowsPlayer)]
    public void Ending1SwapsScenesUnderBlackThenShowsTheStartPanel(RuntimePlatform platform)
    {
        using var s = new Scene();
        // The ad after the start panel is asserted only for Android; the Windows case checks the
        // same sequence without it.
        Application.platform = platform;
        var end = s.Build<EndAnimation1>("EndAnimation1", e =>
        {
            e.gameObject.AddComponent<GDTAdsMgr>();
            e.clip = new AudioClip { name = "laugh" };
        }, "ceiling");
        end.ShowEndAnimation1();
        Assert.Equal(ZM5, Scene.DialogText);
        Assert.True(Scene.Blocked);
        // Cumulative times: the first line clears by 2.1 s. Scene j2-1 shows, with the ceiling
        // hidden and ZM4, by 3.1 s. Scene s0 and the laugh clip follow by 6.2 s, and the start
        // panel with input unblocked by 8.9 s.
        Engine.Run(2.1f);
        Assert.Equal("", Scene.DialogText);
        Engine.Run(1f);
        Assert.Equal("j2-1", Host.Shown(ScenesManager.Instance));
        Assert.False(end.transform.Find("ceiling").gameObject.activeSelf);
        Assert.Equal(ZM4, Scene.DialogText);
        Engine.Run(3.1f);
        Assert.Equal("s0", Host.Shown(ScenesManager.Instance));
        Assert.Contains("laugh", s.Output);
        Engine.Run(2.7f);
        Assert.Equal("StartPanel", Host.Shown(UIManager.Instance));
        if (platform == RuntimePlatform.Android) s.AssertAdShown();
        Assert.False(Scene.Blocked);
    }

    [Fact]
    public void Ending2FlashesTheKnifeAndTheZKeyReplaysIt()
    {
        using var s = new Scene();
        var end = s.Build<EndAnimation2>("EndAnimation2", e =>
        {
            e.gameObject.AddComponent<GDTAdsMgr>();
            var knife = e.transform.Find("kniftlight").gameObject;
            knife.AddComponent<Image>();
            knife.AddComponent<UGUIAnimation>().spriteArray = new[] { new Sprite { name = "flash1" }, new Sprite { name = "flash2" } };
            e.transform.Find("blood").gameObject.SetActive(false);
        }, "black", "bg", "kniftlight", "blood");
        Engine.Step();
        end.ShowEndAnimation();
        var bg = end.transform.Find("bg").gameObject;
        var blood = end.transform.Find("blood").gameObject;
        Assert.True(Scene.Music.mute);
        Assert.True(Scene.Blocked);
        // By 2.1 s bg is hidden and the knife image is on its second flash sprite. Blood shows by
        // 2.4 s. By 3.7 s only kniftlight remains shown, the start panel is up, and music and
        // input are restored.
        Engine.Run(2.1f);
        Assert.False(bg.activeSelf);
        Assert.Equal("flash2", end.transform.Find("kniftlight").GetComponent<Image>().sprite.name);
        Engine.Run(0.3f);
        Assert.True(blood.activeSelf);
        Engine.Run(1.3f);
        Assert.Equal("kniftlight", Host.Shown(end));
        Assert.Equal("StartPanel", Host.Shown(UIManager.Instance));
        s.AssertAdShown();
        Assert.False(Scene.Music.mute);
        Assert.False(Scene.Blocked);

        // Pressing Z after the ending has finished is expected to restart it, seen as bg becoming
        // active again after one frame.
        Input.PressKey(KeyCode.Z);
        Engine.Step();
        Assert.True(bg.activeSelf);
    }

    [Fact]
    public void SwordFadesOnlyWithTheGrailAndTheWoolShowing()
    {
        using var s = new Scene();
        var trigger = s.Build<SwordTrigger>("SwordTrigger", t =>
        {
            t.gameObject.AddComponent<GDTAdsMgr>();
            t.grail = s.Make("grail");
            t.wool = s.Make("wool");
            t.sword = s.Make("sword");
            t.sword.AddComponent<CanvasGroup>();
            t.cg2 = s.Make("cg2").AddComponent<CanvasGroup>();
            t.cg3 = s.Make("cg3").AddComponent<CanvasGroup>();
            t.cg2.alpha = t.cg3.alpha = 0;
        });
        var sword = trigger.sword.GetComponent<CanvasGroup>();
        // Clicking while grail and wool are still inactive must leave the sword opaque and make no
        // ad call, even after 7 s.
        Scene.Click(trigger);
        Engine.Run(7f);
        Assert.Equal(1, sword.alpha);
        Assert.DoesNotContain("[android] com.unity3d.player.UnityPlayer.currentActivity.show", s.Output);

        trigger.grail.SetActive(true);
        trigger.wool.SetActive(true);
        Scene.Click(trigger);
        Assert.True(Scene.Music.mute);
        Engine.Run(7f);
        // With both shown, the sword rises to local y 100 and fades out, while cg2 fades in and
        // cg3 stays at 0.
        Assert.Equal(100, trigger.sword.transform.localPosition.y);
        Assert.Equal(0, sword.alpha);
        Assert.Equal(1, trigger.cg2.alpha);
        Assert.Equal(0, trigger.cg3.alpha);
        Assert.Equal("StartPanel", Host.Shown(UIManager.Instance));
        s.AssertAdShown();
        Assert.False(Scene.Music.mute);
        Assert.False(Scene.Blocked);
    }
}
