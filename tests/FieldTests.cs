/*
 * Plays level 2 from a fresh start and checks the spike field and the level cube. Play.Level2
 * resets the engine, seeds Random with 4 and skips the intro, so the spike layout is the same on
 * every run. Each test then drives frames with held keys, places the player with Play.Stand, or
 * sends messages straight to objects. It asserts on the resulting audio volume and pitch, line
 * points, crosshair colour and loaded level. Play.Hold sets every pitch to 0 before positions are
 * compared with sampled output, so the data the scripts read is the data the test reads.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class FieldTests
{
    [Fact]
    public void TheFieldPlantsSpikesWhereDieOneRollsOneToThree()
    {
        Play.Level2();
        var grid = Play.Get<ProceduralGen>("Grid");
        var spikes = Play.Spikes;
        // At least one spike and at most 80, and no two share a position as printed to two
        // decimals.
        Assert.InRange(spikes.Length, 1, 80);
        Assert.Equal(spikes.Length, spikes.Select(s => s.transform.position.ToString()).Distinct().Count());
        var dieOnes = new HashSet<int>();
        foreach (var s in spikes)
        {
            var p = s.transform.position;
            // Each spike sits on a whole-number cell with x and z from -4 to 4, at the grid's
            // Yoffset height.
            Assert.True(p.x == (int)p.x && Mathf.Abs(p.x) <= 4 && p.z == (int)p.z && Mathf.Abs(p.z) <= 4 && p.y == grid.Yoffset);
            Assert.Same(grid.transform, s.transform.parent);
            var rs = Play.Of<RenderSpike>(s);
            var a = Play.Of<AudioSource>(s);
            // The first roll is stored as tens of segments, so segments 20 means a roll of 2. The
            // second roll is the index of the spike's clip in clipStorage.
            int one = rs.segments / 10, two = System.Array.IndexOf(grid.clipStorage, a.clip);
            Assert.Equal(0, rs.segments % 10);
            Assert.InRange(one, 1, 3);
            Assert.InRange(two, 0, grid.clipStorage.Length - 1);
            // Pitch halves per step of the first roll and adds a thousandth per clip index. For
            // example, rolls 3 and 1 give 0.25 + 0.001 = 0.251, compared to five decimals.
            Assert.Equal(Mathf.Pow(0.5f, one - 1) + 0.001f * two, a.pitch, 5);
            Assert.Equal(grid.colorStorage[two], rs.c1);
            Assert.True(a.isPlaying);
            dieOnes.Add(one);
        }
        // Seed 4 must produce all three values of the first roll somewhere on the field.
        Assert.Equal(3, dieOnes.Count);
    }

    [Fact]
    public void ASpikeDrawsItsOutputAsAHangingLineTaperedByFixedTop()
    {
        Play.Level2();
        var spike = Play.Spikes[0];
        spike.SendMessage("clickSignal");
        // Five frames of playing give the output non-zero samples. Hold then freezes the playhead,
        // so the line and Output read the same buffer.
        Play.Run(5);
        Play.Hold();
        var rs = Play.Of<RenderSpike>(spike);
        var line = Play.Of<LineRenderer>(spike);
        var output = Play.Output(spike, rs.segments);
        Assert.Equal(rs.segments, line.positions.Length);
        for (int i = 0; i < rs.segments; i++)
        {
            // Width tapers linearly down the line. With 10 segments, point 5 is scaled by 0.5 and
            // point 0 by 1.
            Assert.Equal(rs.waveScale * 0.5f * output[i] * (1 - i / (float)rs.segments), line.positions[i].x, 5);
            Assert.Equal(-i * rs.segmentSize, line.positions[i].y, 5);
        }
        Assert.Contains(line.positions, p => p.x != 0);
        var box = Play.Of<BoxCollider>(spike);
        // The collider spans the whole hanging length and is centred halfway down, so rays hit the
        // drawn line.
        Assert.Equal(rs.segmentSize * rs.segments, box.size.y, 5);
        Assert.Equal(-0.5f * rs.segmentSize * rs.segments, box.center.y, 5);
    }

    [Fact]
    public void ASpikeIsSilentUntilClickedAndFadesOutWhenClickedAgain()
    {
        Play.Level2();
        var spike = Play.Spikes[0];
        var a = Play.Of<AudioSource>(spike);
        Assert.Equal(0f, a.volume);
        spike.SendMessage("clickSignal");
        Play.Run(1);
        // One frame after the first click, the volume jumps from 0 to 0.5.
        Assert.Equal(0.5f, a.volume);
        spike.SendMessage("clickSignal");
        Play.Run(2);
        // After a second click the volume decays by 0.95 per frame: two frames give 0.45125.
        Assert.Equal(0.5f * 0.95f * 0.95f, a.volume, 5);
        Play.Run(300);
        // 300 frames give 0.5 × 0.95^300, which is about 1e-7.
        Assert.True(a.volume <= 0.0001f);
    }

    [Fact]
    public void WalkingIntoASpikeLiftsItsSoundUntilThePlayerLeaves()
    {
        Play.Level2();
        var spike = Play.Spikes[0];
        var a = Play.Of<AudioSource>(spike);
        var p = spike.transform.position;
        // Standing on the spike's own cell, looking toward z 9, counts as walking into it.
        Play.Stand(p.x, p.z, p.x, 9);
        Play.Run(1);
        Assert.Equal(0.5f, a.volume);
        Play.Run(60);
        Assert.Equal(0.5f, a.volume);
        // Half a unit back along z takes the player out, and the fade starts on the next frame.
        Play.Stand(p.x, p.z - 0.5f, p.x, 9);
        Play.Run(1);
        Assert.Equal(0.5f * 0.95f, a.volume, 5);
    }

    [Fact]
    public void ClicksReachWhatTheCrosshairPointsAtUnlessInputIsHeld()
    {
        Play.Level2();
        var spike = Play.Spikes[0];
        var a = Play.Of<AudioSource>(spike);
        var cross = Play.Get<GUITexture>("Crosshair");
        var p = spike.transform.position;
        Play.Stand(p.x, p.z - 0.5f, p.x, p.z);
        // With _inputLock set, a held Mouse0 must not reach the spike.
        IntroText._inputLock = true;
        Play.Run(1, KeyCode.Mouse0);
        Assert.Equal(0f, a.volume);
        IntroText._inputLock = false;
        // A frame with nothing held separates the two clicks, as Play.Press also does.
        Play.Run(1);
        Play.Run(1, KeyCode.Mouse0);
        Assert.Equal(0.5f, a.volume);
        // Pointing at a spike turns the crosshair's red channel down to 0.5.
        Assert.Equal(0.5f, cross.color.r);
        Play.Run(1, KeyCode.Escape);
        // While the menu is open, a click leaves the spike's volume unchanged.
        Play.Run(1, KeyCode.Mouse0);
        Assert.Equal(0.5f, a.volume);
        Assert.True(Menu.menuActive);
        Play.Press("RESUME");
        Play.Run(1);
        Play.Run(1, KeyCode.Mouse0);
        Assert.Equal(0.5f * 0.95f, a.volume, 5);

        // A right click toward (-3, 6) must leave no RenderWild object behind.
        Play.Stand(-3, 5, -3, 6);
        Play.Run(1, KeyCode.Mouse1);
        Assert.Null(GameObject.Find("RenderWild"));
        Play.Stand(0, -4.5f, 0, -9);
        Play.Run(1);
        // Looking away from every target restores the crosshair's red to 1.
        Assert.Equal(1f, cross.color.r);
    }

    [Fact]
    public void TheCubeChangesLevelOnlyFromThePanelAndWrapsToLevel2AfterTheLast()
    {
        Play.Level2();
        var player = Play.Player;
        var start = player.transform.position;
        Play.Stand(-2, 5, 0, 6);
        Play.Run(1, KeyCode.Mouse0);
        // Clicking the cube from (-2, 5) reddens the crosshair, yet 60 frames later the level is
        // still 2.
        Assert.Equal(0.5f, Play.Get<GUITexture>("Crosshair").color.r);
        Play.Run(60);
        Assert.Equal(2, Application.loadedLevel);
        Assert.False(ControlPanelTrigger.clickable);

        // From (0, 4.6), looking toward z 6, the panel becomes clickable after one frame.
        Play.Stand(0, 4.6f, 0, 6);
        Play.Run(1);
        Assert.True(ControlPanelTrigger.clickable);
        Play.Run(1, KeyCode.Mouse0);
        // The panel click drops the listener volume to 0.9. The load lands exactly 43 frames after
        // the click.
        Assert.Equal(0.9f, AudioListener.volume, 5);
        Play.Run(42);
        Assert.Equal(2, Application.loadedLevel);
        Play.Run(1);
        Assert.Equal(3, Application.loadedLevel);
        Assert.Equal(1f, AudioListener.volume);
        // The player keeps the position it had at level start across the load, and clickable
        // clears one frame later.
        Assert.Equal(start, player.transform.position);
        Play.Run(1);
        Assert.False(ControlPanelTrigger.clickable);

        Play.Stand(0, 4.6f, 0, 6);
        Play.Run(1);
        Play.Run(1, KeyCode.Mouse0);
        Play.Run(43);
        // The same click on level 3 wraps back to level 2 after 44 frames, and no SendMessage goes
        // unreceived.
        Assert.Equal(2, Application.loadedLevel);
        Assert.DoesNotContain(Engine.Log, l => l.Contains("no receiver"));
    }
}
