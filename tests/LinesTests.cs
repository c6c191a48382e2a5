/*
 * Checks that the line and meter objects in level 2 trace their audio sources. The tests compare
 * drawn positions or transforms with GetOutputData, read after Play.Hold has frozen every
 * playhead. Each drawing formula is spelled out in its assertion, so changing a script's scale or
 * offset means changing the matching expected value here.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LinesTests
{
    [Fact]
    public void AudioLinesDrawTheirSourcesOutput()
    {
        Play.Level2();
        var wild = GameObject.Find("RenderWild");
        // RenderWild's source starts at the same sample as SilentClick.
        Assert.Equal(Play.Get<AudioSource>("SilentClick").timeSamples, Play.Of<AudioSource>(wild).timeSamples);
        Play.Run(10);
        Play.Hold();

        var output = Play.Output(GameObject.Find("Linerender"), 256);
        var line = Play.Get<LineRenderer>("Linerender");
        for (int i = 0; i < 20; i++)
            Assert.Equal(new Vector3(i * 0.02f, 6 * output[i], 0), line.positions[i]);

        var str = Play.Get<RenderString>("RenderString");
        output = Play.Output(str.gameObject, 256);
        line = Play.Of<LineRenderer>(str.gameObject);
        for (int i = 0; i < str.segments; i++)
            Assert.Equal(new Vector3(i * str.segmentSize - str.xOffset, str.waveScale * (output[i] * (1 - i / (1f * str.segments))), 0), line.positions[i]);

        output = Play.Output(wild, 20);
        line = Play.Of<LineRenderer>(wild);
        Assert.Equal(0.25f, Play.Of<AudioSource>(wild).volume);
        for (int i = 0; i < 20; i++)
        {
            // With volume 0.25, y is 20 × |0.25 × sample|, which is 5 × |sample|. x stays within
            // ±0.175.
            Assert.Equal(20 * Mathf.Abs(0.25f * output[i]), line.positions[i].y);
            Assert.InRange(line.positions[i].x, -0.35f * 0.5f, 0.35f * 0.5f);
        }

        var wave = Play.Get<AudioSource>("WaveForm").clip;
        var samples = new float[64];
        wave.GetData(samples, 0);
        line = Play.Get<LineRenderer>("WaveForm");
        Assert.Equal(64, line.positions.Length);
        for (int i = 0; i < 64; i++)
            Assert.Equal(new Vector3(samples[i], i, 0), line.positions[i]);
        Assert.Contains(line.positions, p => p.x != 0);
        Assert.DoesNotContain(Engine.Log, l => l.Contains("out of bounds"));

        line = Play.Get<LineRenderer>("LevelSelector");
        // A fixed zigzag of five points, half a unit apart, whose transform turns each frame.
        Assert.Equal(new[] { new Vector3(0, 0, 0), new Vector3(0.5f, 1, 0), new Vector3(1, 0, 0), new Vector3(1.5f, 1, 0), new Vector3(2, 0, 0) }, line.positions);
        var turn = line.transform.rotation;
        Play.Run(1);
        Assert.NotEqual(turn, line.transform.rotation);
    }

    [Fact]
    public void Linerender2IsFlatWhileMuted()
    {
        Play.Level2();
        var line = Play.Get<LineRenderer>("Linerender2");
        Assert.Contains(line.positions, p => p.y != 1.5f);
        Play.Get<AudioSource>("Linerender2").mute = true;
        Play.Run(1);
        // When muted, every point lies flat at y 1.5.
        Assert.All(line.positions, p => Assert.Equal(1.5f, p.y));
    }

    [Fact]
    public void LevelMetersFollowTheOutput()
    {
        Play.Level2();
        Play.Run(30);
        var vis = Play.Get<AudioVis>("AudioVis");
        Assert.True(vis.redNess > 0);
        Play.Hold();
        // The meter's x is five times the first output sample.
        Assert.Equal(new Vector3(5 * Play.Output(vis.gameObject, 256)[0], 1, 1), vis.transform.position);

        var vis2 = Play.Get<AudioVis2>("AudioVis2");
        Play.Run(3);
        var window = Play.Output(vis2.gameObject, 2205);
        float sum = 0;
        foreach (var s in window) sum += s * s;
        Assert.True(sum > 0);
        // vol is the root mean square of a 2205-sample window, sqrt(sum of squares / 2205).
        Assert.Equal(Mathf.Sqrt(sum / window.Length), vis2.vol, 5);
        Assert.Equal(vis2.lightHeat, vis2.transform.localScale.x);
    }

    [Fact]
    public void SamplePosTurnsFasterAsItPlaysAndAClickTogglesItsSound()
    {
        Play.Level2();
        var pos = Play.Get<SamplePos>("SamplePos");
        var a = Play.Get<AudioSource>("SamplePos");
        Play.Run(60);
        Play.Hold();
        var turn = pos.transform.rotation;
        Play.Run(1);
        // fractionPlayed is timeSamples over the clip's total samples.
        Assert.Equal(a.timeSamples / (float)a.clip.samples, pos.fractionPlayed);
        Assert.True(pos.fractionPlayed > 0.3f);
        // Each frame rotates by 2 × fractionPlayed degrees about x. Past 0.3, that is over 0.6
        // degrees per frame.
        Assert.Equal(turn * Quaternion.Euler(2 * pos.fractionPlayed, 0, 0), pos.transform.rotation);

        Play.Stand(3, 5, 3, 6);
        Play.Run(1, KeyCode.Mouse0);
        Assert.Equal(0f, a.volume);
        Play.Run(1);
        Play.Run(1, KeyCode.Mouse0);
        // Clicks from (3, 5) toggle the volume: the first gives 0 and the next, after a released
        // frame, gives 1.
        Assert.Equal(1f, a.volume);
    }
}
