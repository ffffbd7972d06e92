using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Starts the game as its scene would and plays the opening as a player would, printing what shows.
/// </summary>
static class Program
{
    static string last;

    static void Main()
    {
        var host = new Host();
        host.Managers();
        var opening = host.Build<StartAnimation>("StartAnimation", null, "ceiling");
        Console.WriteLine("hints: " + GameManager.Instance.tipsCount);
        Engine.Step();
        opening.ShowStartAnimation();
        for (int click = 0; click < 2; click++)
        {
            Watch(opening, 2f);
            Console.WriteLine("(click)");
            Host.ClickScreen();
        }
        Watch(opening, 1f);
        Application.Quit();
        Console.WriteLine("hints saved on quit: " + PlayerPrefs.GetInt(GameManager.TipsCountSaveKey));
    }

    /// <summary>Steps the frames of that time, printing what shows whenever it changes.</summary>
    static void Watch(StartAnimation opening, float seconds)
    {
        for (int i = (int)(seconds / Engine.Frame); i > 0; i--)
        {
            Engine.Step();
            var ceiling = opening.transform.Find("ceiling").gameObject.activeSelf ? "ceiling" : Host.Shown(ScenesManager.Instance);
            var now = $"scene: {ceiling} | dialog: {Dialog.Instance.GetComponent<Text>().text} | black: {BlackMask.Instance.IsBlock()}";
            if (now != last)
            {
                Console.WriteLine($"{Time.time:0.00}s  {now}");
                last = now;
            }
        }
    }
}
