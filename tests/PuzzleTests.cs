/*
 * Exercises each puzzle component in a simulated scene. Click, drag and key input go in, and the
 * tests read back visible children, dialog text, tip id, knapsack contents and played clip names.
 * Many tests build the same component twice through a local factory, undoing the changes by hand
 * in between, to show that state saved by the first instance is restored by the second. Time
 * advances with Engine.Run so that timed steps can be checked just before and after they fire.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class PuzzleTests
{
    const string ZM4 = "I have to get out of this house.";

    [Fact]
    public void BlackShadowPlaysFadesAndNeverShowsAgain()
    {
        using var s = new Scene();
        // The shared save id 7 lets the second build see that the shadow has already played.
        BaseBlackShadow Shadow() => s.Build<BaseBlackShadow>("Shadow", b =>
        {
            b.showLengthTime = 1;
            b.clip = new AudioClip { name = "scream" };
            b.blackShadowSaveID = 7;
        });
        var shadow = Shadow();
        // With showLengthTime 1, the scream plays and the group stays opaque at 0.9 s. By 1.9 s it
        // has faded to 0 and the object is off.
        Engine.Run(0.9f);
        Assert.Equal(1, s.Count("scream"));
        Assert.Equal(1, shadow.GetComponent<CanvasGroup>().alpha);
        Engine.Run(1f);
        Assert.Equal(0, shadow.GetComponent<CanvasGroup>().alpha);
        Assert.False(shadow.gameObject.activeSelf);

        var again = Shadow();
        Engine.Step();
        Assert.False(again.gameObject.activeSelf);
        Assert.Equal(1, s.Count("scream"));
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void ToiletShowsTheRingOnTheThirdFlushUnlessItIsHeld(bool ringHeld)
    {
        using var s = new Scene();
        if (ringHeld) Knapsack.Instance.AddItemById(1016);
        var toilet = s.Build<ClosestoolTrigger>("Closestool", null, "ringmask/ring");
        var ring = toilet.transform.Find("ringmask/ring");
        ring.gameObject.SetActive(false);
        ring.localPosition = new Vector3(0, -50, 0);
        Engine.Step();
        // Traced: the first click flushes and the second, at once, is ignored. Clicks after each
        // 3.1 s wait flush again, so four clicks give three plays of the flush clip.
        Scene.Click(toilet);
        Scene.Click(toilet);
        Engine.Run(3.1f);
        Scene.Click(toilet);
        Assert.False(ring.gameObject.activeSelf);
        Engine.Run(3.1f);
        Scene.Click(toilet);
        Engine.Run(1.1f);
        Assert.Equal(3, s.Count("马桶冲水"));
        // After the third flush the ring shows and moves from y -50 to 0. If item 1016 is already
        // in the knapsack, it stays hidden at -50.
        Assert.Equal(!ringHeld, ring.gameObject.activeSelf);
        Assert.Equal(ringHeld ? -50 : 0, ring.localPosition.y);
    }

    [Fact]
    public void HandleSpendsTheItemForTheWrenchOpensAndIsRestored()
    {
        using var s = new Scene();
        var sprites = new[] { new Sprite { name = "up" }, new Sprite { name = "down" } };
        var door = s.Make("door");
        HandleTrigger Handle() => s.Build<HandleTrigger>("Handle", h =>
        {
            h.gameObject.AddComponent<Image>().sprite = sprites[0];
            h.spriteArray = sprites;
            h.ID = 1013;
            h.tipsID = 2;
            h.key = "ZM4";
            h.toOpen = new[] { door };
        });
        var handle = Handle();
        Engine.Step();
        // Without item 1013, a click only shows the down sprite and the dialog for key ZM4.
        Scene.Click(handle);
        Assert.Equal("down", handle.GetComponent<Image>().sprite.name);
        Assert.Equal(ZM4, Scene.DialogText);

        Knapsack.Instance.AddItemById(1013);
        // With the item, it is swapped for 1015 and tip 2 is set. Clicks are blocked while the
        // handle shrinks and grows back over about 0.6 s, and then the door opens.
        Scene.Click(handle);
        Assert.False(Knapsack.Instance.FindItemById(1013));
        Assert.True(Knapsack.Instance.FindItemById(1015));
        Assert.Equal(2, Scene.Tip);
        Assert.False(handle.GetComponent<Image>().raycastTarget);
        Engine.Run(0.3f);
        Assert.InRange(handle.transform.localScale.x, 0.1f, 0.9f);
        Engine.Run(0.3f);
        Assert.True(door.activeSelf);
        Assert.True(handle.GetComponent<Image>().raycastTarget);
        Assert.Equal(1, handle.transform.localScale.x);

        door.SetActive(false);
        TipsManager.Instance.SetTipsById(0);
        // The rebuilt handle opens the door and sets tip 2 again from saved state, even though the
        // tip was reset to 0.
        Handle();
        Assert.True(door.activeSelf);
        Assert.Equal(2, Scene.Tip);
    }

    [Fact]
    public void IceCubeShowsTheFootWhenDisabled()
    {
        using var s = new Scene();
        var cube = s.Build<IceCube>("IceCube", c =>
        {
            c.gameObject.AddComponent<Image>();
            c.foot = new Sprite { name = "foot" };
        });
        // Disabling the cube, not a click, is what swaps its image to the foot sprite.
        cube.gameObject.SetActive(false);
        Assert.Equal("foot", cube.image.sprite.name);
    }

    [Fact]
    public void ItemsLoadFromResources()
    {
        using var s = new Scene();
        foreach (var id in new[] { 1011, 1012, 1013, 1014, 1015, 1016 })
        {
            Assert.Equal(id, ItemManager._instance.GetItem(id).ID);
        }
        // An id with no item gives null rather than an error.
        Assert.Null(ItemManager._instance.GetItem(1));
    }

    [Theory]
    [InlineData(0, true)]
    [InlineData(1, false)]
    [InlineData(2, true)]
    public void LastDoorOpensTheDoorOfEachItemAndIsRestored(int index, bool destroy)
    {
        using var s = new Scene();
        var doors = new[] { s.Make("door0"), s.Make("door1"), s.Make("door2") };
        var wall = s.Make("wall");
        wall.SetActive(true);
        LastDoor Door() => s.Build<LastDoor>("LastDoor", d =>
        {
            d.idArray = new[] { 1011, 1012, 1013 };
            d.toOpen = doors;
            d.toClose = new[] { wall };
            d.needSave = true;
            d.needToDestroyItem = destroy;
            d.Clip = new AudioClip { name = "creak" };
        });
        var lastDoor = Door();
        // Each case adds the item at the matching position of idArray, so only the door at that
        // position opens.
        Knapsack.Instance.AddItemById(1011 + index);
        Scene.Click(lastDoor);
        Assert.Equal(new[] { index }, Enumerable.Range(0, 3).Where(i => doors[i].activeSelf));
        Assert.False(wall.activeSelf);
        // The item stays in the knapsack only when needToDestroyItem is false.
        Assert.Equal(!destroy, Knapsack.Instance.FindItemById(1011 + index));
        Assert.Contains("creak", s.Output);

        doors[index].SetActive(false);
        wall.SetActive(true);
        // Rebuilding reopens the same door and hides the wall from saved state.
        Door();
        Assert.True(doors[index].activeSelf);
        Assert.False(wall.activeSelf);
    }

    [Fact]
    public void LastDoorWithAWrongItemPlaysTheMistakeAndShowsTheDialog()
    {
        using var s = new Scene();
        var door = s.Make("door");
        var lastDoor = s.Build<LastDoor>("LastDoor", d =>
        {
            d.idArray = new[] { 1011, 1012, 1013 };
            d.toOpen = new[] { door, door, door };
            d.mistkeClip = new AudioClip { name = "wrong" };
            d.falseDialogKey = "ZM4";
        });
        // Item 1015 is not in idArray, so the mistake clip plays, the falseDialogKey dialog shows
        // and no door opens.
        Knapsack.Instance.AddItemById(1015);
        Scene.Click(lastDoor);
        Assert.Contains("wrong", s.Output);
        Assert.Equal(ZM4, Scene.DialogText);
        Assert.False(door.activeSelf);
    }

    [Fact]
    public void LettersBoxWheelsWrapAndTheMatchingCodeOpensItsOwnEntry()
    {
        using var s = new Scene();
        var opened = new[] { s.Make("open0"), s.Make("open1") };
        var close = s.Make("close");
        close.SetActive(true);
        var box = s.Build<LettersBox>("LettersBox", b =>
        {
            b.gameObject.AddComponent<GDTAdsMgr>();
            b.strArray = new[] { "ABC", "123" };
            b.textList = new[] { s.Make("wheel0").AddComponent<Text>(), s.Make("wheel1").AddComponent<Text>() };
            b.textList[0].text = "A";
            b.textList[1].text = "1";
            b.targetStrArray = new[] { "C3", "B2" };
            b.openArray = opened;
            b.close = close;
            b.tipsID = 3;
        });
        Engine.Step();
        // Three clicks wrap wheel 0 through A, B and C back to A. The code A1 matches no target,
        // so nothing opens after the 1.1 s wait.
        box.OnClick(0);
        box.OnClick(0);
        box.OnClick(0);
        Assert.Equal("A", box.textList[0].text);
        Engine.Run(1.1f);
        Assert.False(opened[0].activeSelf || opened[1].activeSelf);

        // Now the wheels read B and 2. B2 is the target at index 1, so only open1 shows, close
        // hides, tip 3 is set and an ad is shown.
        box.OnClick(0);
        box.OnClick(1);
        Engine.Run(1.1f);
        Assert.False(opened[0].activeSelf);
        Assert.True(opened[1].activeSelf);
        Assert.False(close.activeSelf);
        Assert.Equal(3, Scene.Tip);
        s.AssertAdShown();
    }

    [Fact]
    public void LineGameOpensOnlyForTheRightPairsAndClearsForANewTry()
    {
        using var s = new Scene();
        var door = s.Make("door");
        var line = s.Make("line");
        line.AddComponent<LineRenderer>();
        line.SetActive(true);
        var game = s.Build<LineGame>("LineGame", g =>
        {
            g.lineItem = g.oldline = line;
            g.pointArray = new[] { "1", "2", "3" }.Select(n => g.transform.Find(n)).ToArray();
            // The points sit at x 0, 2 and 4, so the drags below pass over them by x alone.
            for (int i = 0; i < 3; i++) g.pointArray[i].localPosition = new Vector3(i * 2, 0, 89);
            g.linePointList = new List<Vector2> { new Vector2(1, 2), new Vector2(2, 3) };
            g.toOpen = new[] { door };
        }, "1", "2", "3");
        Engine.Step();
        // Presses at the first x, steps one frame per position, releases, then waits 0.6 s for the
        // result.
        void Drag(params float[] xs)
        {
            Input.PressMouse(new Vector3(xs[0], 0, 0));
            foreach (var x in xs)
            {
                Input.mousePosition = new Vector3(x, 0, 0);
                Engine.Step();
            }
            Input.ReleaseMouse();
            Engine.Run(0.6f);
        }
        // Dragging from point 1 straight to point 3 draws a pair that is not in linePointList. The
        // door stays shut, and the game is left with five children.
        Drag(0, 4);
        Assert.False(door.activeSelf);
        Assert.Equal(5, game.transform.Cast<Transform>().Count());
        // Passing through point 2 makes the pairs 1-2 and 2-3, which match the list.
        Drag(0, 2, 4);
        Assert.True(door.activeSelf);
    }

    [Fact]
    public void MirrorStepsToTheScareThenShowsTheDialog()
    {
        using var s = new Scene();
        var mirror = s.Build<Mirror>("Mirror", m =>
        {
            m.mirrorArray = new[] { "m0", "m1", "m2", "m3" }.Select(n => m.transform.Find(n).gameObject).ToArray();
            m.mirrorArray[2].SetActive(false);
            m.mirrorArray[3].SetActive(false);
            m.key = "ZM4";
        }, "m0", "m1", "m2", "m3");
        Assert.Equal("m0", Host.Shown(mirror));
        Scene.Click(mirror);
        Assert.Equal("m1", Host.Shown(mirror));
        // The second click reaches m2 and blocks input. m3 follows by 1.6 s, and the mirror is
        // back on m0, unblocked, by 3.8 s.
        Scene.Click(mirror);
        Assert.Equal("m2", Host.Shown(mirror));
        Assert.True(Scene.Blocked);
        Engine.Run(1.6f);
        Assert.Equal("m3", Host.Shown(mirror));
        Engine.Run(2.2f);
        Assert.Equal("m0", Host.Shown(mirror));
        Assert.False(Scene.Blocked);

        // After the scare, the first click shows no dialog; the second shows m1 with the ZM4 line.
        Scene.Click(mirror);
        Assert.Equal("", Scene.DialogText);
        Scene.Click(mirror);
        Assert.Equal("m1", Host.Shown(mirror));
        Assert.Equal(ZM4, Scene.DialogText);
    }

    [Fact]
    public void NewspaperFillsHeldPiecesSavesThemAndOpensWhenWhole()
    {
        using var s = new Scene();
        var board = s.Make("board");
        NewspaperTrigger Paper() => s.Build<NewspaperTrigger>("Newspaper", n =>
        {
            n.gameObject.AddComponent<GDTAdsMgr>();
            n.ID = 4;
            n.idArray = new[] { 1011, 1012, 1013, 1014 };
            n.pictureArray = new[] { "p0", "p1", "p2", "p3" }.Select(p => n.transform.Find(p).gameObject).ToArray();
            foreach (var picture in n.pictureArray) picture.SetActive(false);
            n.toOpen = new[] { board };
        }, "p0", "p1", "p2", "p3");
        var paper = Paper();
        Knapsack.Instance.AddItemById(1013);
        Knapsack.Instance.AddItemById(1011);
        // Held items 1011 and 1013 fill pieces p0 and p2 and leave the knapsack; a third click
        // changes nothing more.
        Scene.Click(paper);
        Scene.Click(paper);
        Scene.Click(paper);
        Assert.Equal("p0,p2", Host.Shown(paper));
        Assert.False(Knapsack.Instance.FindItemById(1011) || Knapsack.Instance.FindItemById(1013));

        // The rebuilt newspaper shows the same pieces from saved state.
        var restored = Paper();
        Assert.Equal("p0,p2", Host.Shown(restored));
        Knapsack.Instance.AddItemById(1012);
        Knapsack.Instance.AddItemById(1014);
        // After 1012 and 1014 are added, the first click leaves the board closed. The second opens
        // it and shows an ad.
        Scene.Click(restored);
        Assert.False(board.activeSelf);
        Scene.Click(restored);
        Assert.True(board.activeSelf);
        s.AssertAdShown();
        // Dragging moves the newspaper by the pointer delta; only the y part, 4, is checked.
        restored.GetComponent<IDragHandler>().OnDrag(new PointerEventData { delta = new Vector2(3, 4) });
        Assert.Equal(4, restored.transform.localPosition.y);
    }

    [Fact]
    public void PoolOpensOnceSetsTheTipAndIsRestored()
    {
        using var s = new Scene();
        var water = s.Make("water");
        var dry = s.Make("dry");
        dry.SetActive(true);
        PoolTrigger Pool() => s.Build<PoolTrigger>("Pool", p =>
        {
            p.needSave = true;
            p.tipsID = 3;
            p.toOpen = new[] { water };
            p.toClose = new[] { dry };
            p.Clip = new AudioClip { name = "splash" };
        });
        var pool = Pool();
        // A second click must not repeat the opening: the splash is counted once.
        Scene.Click(pool);
        Scene.Click(pool);
        Assert.True(water.activeSelf);
        Assert.False(dry.activeSelf);
        Assert.Equal(3, Scene.Tip);
        Assert.Equal(1, s.Count("splash"));

        water.SetActive(false);
        TipsManager.Instance.SetTipsById(0);
        // The rebuild reopens the water and restores tip 3, which was reset to 0.
        Pool();
        Assert.True(water.activeSelf);
        Assert.Equal(3, Scene.Tip);
    }

    [Fact]
    public void RotateSelfTurnsSpeedDegreesASecondAroundZ()
    {
        using var s = new Scene();
        var rotate = s.Build<RotateSelf>("RotateSelf", r => r.speed = 90);
        Engine.Run(1f);
        // 90 degrees a second for one second gives 90 around z, checked to three decimals.
        Assert.Equal(90, rotate.transform.rotation.eulerAngles.z, 3);
    }

    [Fact]
    public void DoorHandleTurnsThenChangesToSceneS2()
    {
        using var s = new Scene();
        var handle = s.Make("handle");
        handle.transform.rotation.eulerAngles = new Vector3(0, 0, 45);
        // Building resets the handle from 45 to 0 degrees. It then turns at -30 degrees a second
        // and stops at -60 by 2.05 s, when the 开门 clip is output. The scene changes to s2 0.6 s
        // later.
        s.Build<SceneJ0>("j0", j => j.handle = handle);
        Assert.Equal(0, handle.transform.rotation.eulerAngles.z);
        Engine.Run(1f);
        Assert.Equal(-30, handle.transform.rotation.eulerAngles.z, 1);
        Assert.DoesNotContain("开门", s.Output);
        Engine.Run(1.05f);
        Assert.Equal(-60, handle.transform.rotation.eulerAngles.z);
        Assert.Contains("开门", s.Output);
        Engine.Run(0.6f);
        Assert.Equal("s2", Host.Shown(ScenesManager.Instance));
    }

    [Fact]
    public void OpeningWaitsForAClickAtEachLine()
    {
        using var s = new Scene();
        var opening = s.Build<StartAnimation>("StartAnimation", null, "ceiling");
        Engine.Step();
        opening.ShowStartAnimation();
        // After 3 s the ceiling and the first line show with input blocked. Each later line waits
        // for a screen click rather than a timer.
        Engine.Run(3f);
        Assert.True(opening.transform.Find("ceiling").gameObject.activeSelf);
        Assert.Equal("Where am I? The ceiling is so close...", Scene.DialogText);
        Assert.True(Scene.Blocked);
        Host.ClickScreen();
        Engine.Run(0.6f);
        Assert.False(opening.transform.Find("ceiling").gameObject.activeSelf);
        Assert.Equal("j2-1", Host.Shown(ScenesManager.Instance));
        Assert.Equal(ZM4, Scene.DialogText);
        // Two more seconds without a click leave the ZM4 line in place.
        Engine.Run(2f);
        Assert.Equal(ZM4, Scene.DialogText);
        Host.ClickScreen();
        Engine.Run(1.1f);
        // The second click ends the opening: scene s0, the mask fully transparent, the dialog
        // cleared and input unblocked.
        Assert.Equal("s0", Host.Shown(ScenesManager.Instance));
        Assert.Equal(0, Scene.Mask.alpha);
        Assert.Equal("", Scene.DialogText);
        Assert.False(Scene.Blocked);
    }
}
