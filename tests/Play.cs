using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game as the example builds it and plays frames with the player's input.</summary>
static class Play
{
    /// <summary>A new start: the engine and the scripts' static flags as at launch, level 0 loaded.</summary>
    public static void Begin(RuntimePlatform platform = RuntimePlatform.WindowsPlayer)
    {
        Engine.Reset();
        Application.platform = platform;
        IntroSequence.introActive = IntroText._inputLock = AmbienceControl.ambienceOn = CubeControl.ambienceOn = true;
        Menu.menuActive = ControlPanelTrigger.clickable = false;
        Random.seed = 4;
        Levels.Register();
        Engine.Load(0);
    }

    /// <summary>Begins with the intro skipped, as its skipIntro settings do, and runs level 2's first two frames.</summary>
    public static void Level2(RuntimePlatform platform = RuntimePlatform.WindowsPlayer)
    {
        Begin(platform);
        Get<IntroSequence>("IntroSequence").skipIntro = Get<IntroText>("IntroText").skipIntro = true;
        Run(3);
    }

    public static T Get<T>(string name) where T : Component => Of<T>(GameObject.Find(name));
    public static T Of<T>(GameObject o) where T : Component => (T)o.GetComponent(typeof(T));
    public static GameObject Player => GameObject.Find("PlayerCam");
    public static GameObject[] Spikes => Engine.Objects.Where(o => o.name == "Spike(Clone)").ToArray();

    public static void Run(int frames, params KeyCode[] held)
    {
        for (int i = 0; i < frames; i++)
        {
            Engine.Held = new System.Collections.Generic.HashSet<KeyCode>(held);
            Engine.Frame();
        }
    }

    /// <summary>Puts the player at x, z looking level at the point tx, tz.</summary>
    public static void Stand(float x, float z, float tx, float tz)
    {
        Player.transform.position = new Vector3(x, 1.5f, z);
        Player.transform.rotation = Quaternion.Euler(0, (float)(System.Math.Atan2(tx - x, tz - z) * 180 / System.Math.PI), 0);
    }

    /// <summary>Releases the buttons for a frame, then points at the GUI button whose text starts with text and clicks it.</summary>
    public static void Press(string text)
    {
        Run(1);
        var r = Engine.Drawn.First(d => d.kind == "Button" && d.text.StartsWith(text)).rect;
        Engine.Pointer = new Vector3(r.x + r.width / 2, r.y + r.height / 2, 0);
        Run(1, KeyCode.Mouse0);
    }

    /// <summary>Holds every playhead (pitch 0) and runs a frame, so the output read after it is what the scripts read in it.</summary>
    public static void Hold()
    {
        foreach (var o in Engine.Objects)
            if (o.GetComponent(typeof(AudioSource)) is AudioSource a) a.pitch = 0;
        Run(1);
    }

    public static float[] Output(GameObject o, int samples) => Of<AudioSource>(o).GetOutputData(samples, 0);
}
