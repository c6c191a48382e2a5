/*
 * Checks the HUD textures, the ambient sound fades, player movement and what survives a level
 * load. Each test starts from Play.Level2 and advances whole frames. Timing checks count frames
 * against Time.frameCount.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class HudTests
{
    [Fact]
    public void HudFadesAndSwapsItsHints()
    {
        Play.Level2();
        var cross = Play.Get<GUITexture>("Crosshair");
        var hint = Play.Get<GUITexture>("GUIobjects");
        Play.Stand(0, -4.5f, 0, -9);
        Play.Run(1, KeyCode.Mouse1);
        Assert.Equal(0.9f, cross.color.a);
        Play.Run(1);
        // The crosshair alpha falls from 0.9 by a factor of 0.8 per frame: 0.9 × 0.8 = 0.72.
        Assert.Equal(0.72f, cross.color.a, 5);
        cross.gameObject.SendMessage("turnRed");
        Assert.Equal(new Color(0.5f, 0.1f, 0.1f, cross.color.a), cross.color);

        Assert.Contains(Engine.Drawn, d => d.text == "←");
        // Runs up to frame 299 whatever the current frame is. The hint changes between frames 299
        // and 301.
        Play.Run(299 - Time.frameCount);
        Assert.Equal("asdw keys", hint.texture.name);
        Play.Run(2);
        Assert.Equal("arrow keys", hint.texture.name);
        Play.Run(120);
        Assert.Equal(new[] { "A", "S", "D", "W" }, Engine.Drawn.Select(d => d.text));

        hint.gameObject.SendMessage("fadeUp");
        Assert.Equal(1f, hint.color.a);
        hint.gameObject.SendMessage("fadeUp");
        // A first fadeUp sets alpha to 1 and a second sets it to 0.25.
        Assert.Equal(0.25f, hint.color.a);
    }

    [Fact]
    public void SoundsFadeWithTheirFlagsAndTheSweepPlaysOnEntry()
    {
        Play.Level2();
        var ambience = Play.Get<AudioSource>("Ambience");
        var cube = Play.Get<AudioSource>("LevelCube");
        Play.Run(300);
        Assert.InRange(ambience.volume, 0.1f, 0.11f);
        Assert.InRange(cube.volume, 0.5f, 0.51f);
        // With both flags cleared, 400 frames bring both sounds down to about 0.02.
        AmbienceControl.ambienceOn = CubeControl.ambienceOn = false;
        Play.Run(400);
        Assert.InRange(ambience.volume, 0.019f, 0.02f);
        Assert.InRange(cube.volume, 0.019f, 0.02f);

        var sweep = Play.Get<AudioSource>("MuteSweep");
        Assert.False(sweep.isPlaying);
        // Stepping to (2, 0) starts the sweep at volume 0.5, and it has stopped within 61 frames.
        Play.Stand(2, 0, 2, 9);
        Play.Run(1);
        Assert.True(sweep.isPlaying);
        Assert.Equal(0.5f, sweep.volume);
        Play.Run(61);
        Assert.False(sweep.isPlaying);
    }

    [Fact]
    public void MouseAndKeysMoveThePlayerWithinTheBounds()
    {
        Play.Level2();
        var t = Play.Player.transform;
        Engine.MouseX = 1;
        // Nine frames of mouse X at 1 turn the player so that forward points along +x.
        Play.Run(9);
        Engine.MouseX = 0;
        Assert.Equal(1f, t.TransformDirection(Vector3.forward).x, 4);
        Play.Run(60, KeyCode.W);
        Assert.Equal(3f, t.position.x, 3);
        Assert.Equal(-4.5f, t.position.z, 3);
        Play.Run(60, KeyCode.W);
        // A further 60 frames of W stop at x 5, the bound.
        Assert.Equal(5f, t.position.x);
    }

    class Probe : MonoBehaviour
    {
        public bool wireframe;
        /// <summary>
        /// Reads GL.wireframe while the camera renders. The test then expects it to be off again
        /// once the frame is over.
        /// </summary>
        void OnPreRender() { wireframe = GL.wireframe; }
    }

    [Fact]
    public void CrosshairLogsWireframeDrawsDuringRenderAndKeptObjectsOutliveALoad()
    {
        Play.Level2();
        Play.Stand(0, 4.6f, 0, 6);
        Play.Run(1);
        Assert.Equal("There is something in front of the object!", Engine.Log.Last());
        Play.Stand(0, -4.5f, 0, -9);
        Play.Run(1);
        Assert.Equal("...", Engine.Log.Last());

        var probe = (Probe)Play.Player.AddComponent(typeof(Probe));
        Play.Run(1);
        Assert.True(probe.wireframe);
        Assert.False(GL.wireframe);

        var player = Play.Player;
        var grid = GameObject.Find("Grid");
        Application.LoadLevel(3);
        Play.Run(1);
        // After loading level 3 the same player object remains, while Grid is a new object.
        Assert.Same(player, Play.Player);
        Assert.NotSame(grid, GameObject.Find("Grid"));
    }
}
