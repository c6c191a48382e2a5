/*
 * Checks the intro's timing by frame count at 60 frames per second, from Play.Begin with the intro
 * active. Title reads the text of the first Box drawn in the last frame.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class IntroTests
{
    static string Title => Engine.Drawn.First(d => d.kind == "Box").text;

    [Fact]
    public void IntroTrackSwitchesTitlesThenFreesThePlayerAndLoadsLevel2()
    {
        Play.Begin();
        var look = Play.Get<MouseLook>("PlayerCam");
        Play.Run(221);
        Assert.Equal("", Title);
        Assert.Null(GameObject.Find("GUIobjects"));
        Assert.False(look.enabled);
        Assert.True(Screen.lockCursor);
        // Frame 222 is 3.7 s in, the first frame past that sample.
        Play.Run(1); // past sample 162688
        var first = Title;
        Assert.NotEqual("", first);
        Play.Run(375 - 222);
        Assert.Equal(first, Title);
        // The track ends at frame 600, or 10 s. 62.5% of it is 6.25 s, frame 375, so the title
        // changes on frame 376.
        Play.Run(1); // past 62.5% of the track
        Assert.NotEqual(first, Title);
        Assert.NotEqual("", Title);
        Play.Run(599 - 376);
        Assert.Equal(0, Application.loadedLevel);
        Play.Run(1); // the track ends
        Assert.Equal(2, Application.loadedLevel);
        Assert.NotNull(GameObject.Find("GUIobjects"));
        Assert.True(look.enabled);
    }

    [Fact]
    public void SkipIntroPlaysNoTrackAndLoadsLevel2AtOnce()
    {
        Play.Begin();
        Play.Get<IntroSequence>("IntroSequence").skipIntro = true;
        Play.Run(1);
        Assert.Equal(2, Application.loadedLevel);
        Assert.True(Play.Get<MouseLook>("PlayerCam").enabled);
    }

    [Fact]
    public void IntroTextFadesSwitchesToTheSecondTitleAndFreesInput()
    {
        Play.Begin();
        var text = Play.Get<GUIText>("IntroText");
        var look = Play.Get<MouseLook>("PlayerCam");
        // 290 frames are about 4.8 s. The text is faded and empty, and input is still locked.
        Play.Run(290); // fading since 3 s
        Assert.True(text.font.material.color.a < 0.01f);
        Assert.Equal("", text.text);
        Assert.True(IntroText._inputLock);
        Assert.False(look.enabled);
        Play.Run(20); // past 5 s: the second title, opaque
        Assert.NotEqual("", text.text);
        Assert.Equal(1f, text.font.material.color.a);
        // 560 frames in all are 9.3 s. Input is free, and the crosshair and controls are on.
        Play.Run(250); // past 9 s
        Assert.True(text.font.material.color.a < 0.1f);
        Assert.False(IntroText._inputLock);
        Assert.True(Play.Get<PlayerControl>("PlayerCam").crossObj.active);
        Assert.True(look.enabled && Play.Get<FPSInputController>("PlayerCam").enabled);
    }

    [Fact]
    public void AnyKeyQuickensTheFadeAndMouseLookTogglesItsObject()
    {
        Play.Begin();
        var intro = Play.Get<IntroText>("IntroText");
        Play.Run(1, KeyCode.S);
        // A single held key raises fadeRate to 0.2.
        Assert.Equal(0.2f, intro.fadeRate);
        var cam = Play.Player;
        intro.gameObject.SendMessage("turnOnMouseLook");
        // The test expects turnOnMouseLook to leave the player object inactive and
        // turnOffMouseLook to make it active.
        Assert.False(cam.active);
        intro.gameObject.SendMessage("turnOffMouseLook");
        Assert.True(cam.active);
    }

    [Fact]
    public void IntroLocksAndHidesTheCursorAtStart()
    {
        Engine.Reset();
        // Registers only an Intro object as level 0 instead of the game's levels, so only that
        // script runs.
        Engine.Levels.Add(() => new GameObject("Intro").AddComponent(typeof(Intro)));
        Engine.Load(0);
        Play.Run(1);
        Assert.True(Screen.lockCursor);
        Assert.False(Screen.showCursor);
    }
}
