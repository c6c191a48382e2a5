// The start: does the engine's part. Builds in code the levels that the scripts expect (no scene
// files; the clips are blank placeholder tones made here), then runs frames from standard input:
// a line a frame, or N frames when it starts with a number N; its words name what the player holds
// (KeyCode names such as W, Escape, Mouse0), look=DX,DY moves the mouse, at=X,Y puts the pointer
// (screen pixels from the top left), show prints the screen after the frames.
using System.Linq;
using UnityEngine;

/// <summary>
/// Holds one builder per level; the order of the Add calls in Register fixes each builder's index,
/// which Engine.Load and Application.loadedLevel use.
/// </summary>
public static class Levels
{
    /// <summary>
    /// Must run before Engine.Load, which indexes Levels. Levels 2 and 3 share one builder, so both
    /// build the same field.
    /// </summary>
    public static void Register()
    {
        Engine.Levels.Add(Intro);
        // Level 1 builds nothing, so after it loads the scene holds only the objects whose root
        // was kept from an earlier level.
        Engine.Levels.Add(() => { });
        Engine.Levels.Add(Field);
        Engine.Levels.Add(Field);
    }

    /// <summary>
    /// While a level is being built, Engine.Wake does nothing, so Awake runs only after the builder
    /// returns and sees every field set below. Components go on in the order given, and Get returns
    /// the first match.
    /// </summary>
    static GameObject Add(string name, float x, float y, float z, params System.Type[] types)
    {
        var go = new GameObject(name);
        go.transform.position = new Vector3(x, y, z);
        foreach (var t in types) go.AddComponent(t);
        return go;
    }

    static T Get<T>(GameObject go) where T : Component => (T)go.GetComponent(typeof(T));

    /// <summary>A placeholder clip: a plain tone of hz at half amplitude, 44100 samples a second.</summary>
    static AudioClip Tone(float hz, float seconds)
    {
        // The length is truncated, so 2 seconds gives 88200 samples. With hz 0 every sample is
        // sin(0), a silent clip.
        var data = new float[(int)(44100 * seconds)];
        for (int i = 0; i < data.Length; i++) data[i] = 0.5f * (float)System.Math.Sin(hz * i / 44100f * 2 * System.Math.PI);
        var clip = AudioClip.Create("tone" + hz, data.Length, 1, 44100, false, false);
        clip.SetData(data, 0);
        return clip;
    }

    /// <summary>
    /// Needs an AudioSource already on the object, or source is null and the next line throws.
    /// Callers can switch off loop or playOnAwake on the returned source, because playOnAwake is
    /// read only at Awake, after the build.
    /// </summary>
    static AudioSource Sound(GameObject go, float hz, float seconds)
    {
        var source = Get<AudioSource>(go);
        source.clip = Tone(hz, seconds);
        source.loop = true;
        return source;
    }

    static void Intro()
    {
        var cam = Add("PlayerCam", 0, 1.5f, -4.5f, typeof(Camera), typeof(MouseLook), typeof(FPSInputController), typeof(BoundaryLock),
            typeof(PlayerControl), typeof(Crosshair), typeof(WireFrame), typeof(BoxCollider), typeof(DontDestroy));
        Get<BoxCollider>(cam).size = new Vector3(0.5f, 1, 0.5f);
        // The HUD: the key hint and its labels, with the crosshair as a child.
        var gui = Add("GUIobjects", 0, 0, 0, typeof(GUITexture), typeof(ControlAlpha), typeof(KeyAlphaControl), typeof(gbAlpha), typeof(DontDestroy));
        Get<ControlAlpha>(gui).asdwTex = new Texture { name = "asdw keys" };
        Get<ControlAlpha>(gui).arrowTex = new Texture { name = "arrow keys" };
        Get<gbAlpha>(gui).arrowsStyle = new GUIStyle();
        var cross = Add("Crosshair", 0, 0, 0, typeof(GUITexture), typeof(CrossHairAlpha));
        // Setting the parent keeps the world position. From here on, the crosshair counts as
        // active only while GUIobjects is.
        cross.transform.parent = gui.transform;
        Get<GUITexture>(cross).texture = new Texture { name = "crosshair" };
        Get<PlayerControl>(cam).crossObj = cross;
        var menu = Get<Menu>(Add("MenuScreen", 0, 0, 0, typeof(Menu), typeof(DontDestroy)));
        menu.menuStyle = menu.controlStyle = new GUIStyle();
        menu.crossObj = cross;
        Sound(Add("SilentClick", 0, 0, 0, typeof(AudioSource), typeof(DontDestroy)), 0, 4);
        var ambience = Add("Ambience", 0, 0, 0, typeof(AudioSource), typeof(AmbienceControl), typeof(DontDestroy));
        Sound(ambience, 55, 5);
        Get<AmbienceControl>(ambience).fadeinSpeed = Get<AmbienceControl>(ambience).fadeoutSpeed = 0.98f;

        var intro = Add("IntroSequence", 0, 0, 0, typeof(AudioSource), typeof(IntroSequence));
        var track = Sound(intro, 110, 10);
        // Undoes the loop that Sound set, and keeps the track stopped until a script calls Play.
        track.playOnAwake = track.loop = false;
        Get<IntroSequence>(intro).introStyle = new GUIStyle();
        var text = Add("IntroText", 0, 0, 0, typeof(GUIText), typeof(IntroText));
        // Show reads font.material.color for every GUIText, so a GUIText built without a font
        // would make it throw.
        Get<GUIText>(text).font = new Font { material = new Material(Shader.Find("GUI/Text Shader")) };
        Get<IntroText>(text).crosshairObj = cross;
        Get<IntroText>(text).camObj = cam;
        Get<IntroText>(text).skipIntro = false;
        var start = Get<Intro>(Add("Intro", 0, 0, 0, typeof(Intro)));
        start.camObj = cam;
        start.crossObj = cross;
        start.menuStyle = new GUIStyle();
    }

    /// <summary>Levels 2 and 3: the spike field, the control panel with its level cube, and the other audio lines and meters.</summary>
    static void Field()
    {
        var spike = new GameObject("Spike");
        Engine.Objects.Remove(spike); // a prefab, not in the scene
        // Since the spike is out of Engine.Objects, Frame never updates or wakes it; Instantiate
        // copies its components, and they wake in each clone.
        foreach (var t in new[] { typeof(AudioSource), typeof(LineRenderer), typeof(BoxCollider), typeof(RenderSpike), typeof(Mute) })
            spike.AddComponent(t);
        Get<AudioSource>(spike).loop = true;
        Get<BoxCollider>(spike).isTrigger = true;
        Get<BoxCollider>(spike).size = new Vector3(0.1f, 1, 0.1f);
        // With height 1 and centre -0.5, the box runs from local y -1 up to 0.
        Get<BoxCollider>(spike).center = new Vector3(0, -0.5f, 0);
        var rs = Get<RenderSpike>(spike);
        rs.segments = 10;
        rs.segmentSize = 0.1f;
        rs.waveScale = 4;
        rs.lineWidthOne = 0.02f;
        rs.lineWidthTwo = 0.01f;
        rs.fixedTop = true;
        var grid = Get<ProceduralGen>(Add("Grid", 0, 0, 0, typeof(ProceduralGen)));
        grid.Yoffset = 2;
        grid.prefab = spike;
        grid.clipStorage = new[] { 220f, 277f, 330f, 415f }.Select(hz => Tone(hz, 2)).ToArray();
        grid.colorStorage = new[] { Color.yellow, Color.red, new Color(0.2f, 0.6f, 1, 1), Color.white };

        var panel = Add("ControlPanel", 0, 1.5f, 4.5f, typeof(BoxCollider), typeof(ControlPanelTrigger));
        Get<BoxCollider>(panel).isTrigger = true;
        Get<BoxCollider>(panel).size = new Vector3(3, 3, 1);
        var cube = Add("LevelCube", 0, 1.5f, 6, typeof(BoxCollider), typeof(AudioSource), typeof(CubeControl), typeof(SceneLoader));
        Get<BoxCollider>(cube).size = new Vector3(0.5f, 0.5f, 0.5f);
        Sound(cube, 82, 3);

        Sound(Add("Linerender", -6, 1.5f, -2, typeof(AudioSource), typeof(Linerender)), 440, 2);
        var lr2 = Get<Linerender2>(Add("Linerender2", -6, 1.5f, 2, typeof(AudioSource), typeof(Linerender2)));
        Sound(lr2.gameObject, 550, 2);
        lr2.lineWidth = lr2.lineThickness = 0.02f;
        var str = Get<RenderString>(Add("RenderString", -4, 1, 6, typeof(AudioSource), typeof(BoxCollider), typeof(RenderString)));
        Sound(str.gameObject, 660, 2);
        str.segments = 20;
        str.segmentSize = 0.05f;
        str.waveScale = 5;
        str.xOffset = 0.5f;
        str.lineWidthOne = str.lineWidthTwo = 0.02f;
        var wild = Get<RenderWild>(Add("RenderWild", -3, 1.5f, 6, typeof(AudioSource), typeof(LineRenderer), typeof(BoxCollider), typeof(RenderWild)));
        // playOnAwake is cleared before Awake runs, so this tone stays stopped until something
        // plays it.
        Sound(wild.gameObject, 330, 4).playOnAwake = false;
        wild.footPrint = 0.5f;
        wild.lineWidthOne = wild.lineWidthTwo = 0.02f;
        Sound(Add("WaveForm", 6, 0, 0, typeof(AudioSource), typeof(LineRenderer), typeof(WaveForm)), 1378, 1);
        var zigzag = Get<LevelSelector>(Add("LevelSelector", 4, 1.5f, 6, typeof(LevelSelector)));
        zigzag.lineWidthOne = zigzag.lineWidthTwo = 0.05f;
        Sound(Add("SamplePos", 3, 1.5f, 6, typeof(AudioSource), typeof(BoxCollider), typeof(SamplePos)), 247, 3);
        var vis = Get<AudioVis>(Add("AudioVis", 0, 1, 1, typeof(AudioSource), typeof(AudioVis)));
        // At 2 Hz a cycle takes 22050 samples, so a short run of output samples changes slowly
        // from frame to frame.
        Sound(vis.gameObject, 2, 2);
        vis.upSpeed = 100;
        vis.downSpeed = 1;
        var vis2 = Get<AudioVis2>(Add("AudioVis2", 6, 1.5f, 3, typeof(AudioSource), typeof(AudioVis2)));
        Sound(vis2.gameObject, 5, 2);
        vis2.sampleRate = 44100;
        vis2.timeWindow = 0.05f;
        vis2.lightDecay = 0.9f;
        var sweep = Add("MuteSweep", 0, 1.5f, 0, typeof(AudioSource), typeof(BoxCollider), typeof(MuteSweep));
        // Plays once from Awake: at pitch 1 the 44100-sample clip runs out after one second of
        // frame time, and Advance stops it.
        Sound(sweep, 880, 1).loop = false;
        Get<BoxCollider>(sweep).isTrigger = true;
        Get<BoxCollider>(sweep).size = new Vector3(10, 3, 0.2f);
    }
}

public static class Program
{
    public static void Main()
    {
        Levels.Register();
        Engine.Load(0);
        System.Console.WriteLine("level 0 loaded");
        string line;
        // Stops at end of input or once Application.Quit has set Engine.Quit; a quit part way
        // through a line also ends that line's frame loop.
        while (!Engine.Quit && (line = System.Console.ReadLine()) != null)
        {
            var words = line.Split(' ', System.StringSplitOptions.RemoveEmptyEntries);
            // A leading number sets the frame count: "30 W" runs 30 frames holding W, and a line
            // without one runs a single frame. With 0 or a negative number no frame runs, but the
            // input is still applied and show still prints.
            int frames = words.Length > 0 && int.TryParse(words[0], out var n) ? n : 1;
            // Input lasts only for its own line. GetKeyDown compares Held with the previous
            // frame's keys, so in "5 Mouse0" the click registers only on the first of the five
            // frames. A next line holding the same key gives no fresh press.
            Engine.Held.Clear();
            // Mouse motion applies every frame: look=2,0 over 10 frames gives ten deltas of 2.
            Engine.MouseX = Engine.MouseY = 0;
            foreach (var w in words)
            {
                // Takes the text after the last '=' and splits it on commas, with any unparsable
                // part read as 0: "at=600,400" gives 600 and 400.
                var xy = w.Split('=').Last().Split(',').Select(v => float.TryParse(v, out var f) ? f : 0).ToArray();
                if (w.StartsWith("look=")) { Engine.MouseX = xy[0]; Engine.MouseY = xy[1]; }
                else if (w.StartsWith("at=")) Engine.Pointer = new Vector3(xy[0], xy[1], 0);
                else if (System.Enum.GetNames(typeof(KeyCode)).Contains(w)) Engine.Held.Add(System.Enum.Parse<KeyCode>(w));
            }
            for (int i = 0; i < frames && !Engine.Quit; i++)
            {
                // Noting the level before each frame catches a LoadLevel, which Frame carries out
                // at the end of that same frame.
                int level = Application.loadedLevel;
                Engine.Frame();
                if (Application.loadedLevel != level)
                    System.Console.WriteLine("level " + Application.loadedLevel + " loaded");
            }
            if (words.Contains("show")) Show();
        }
    }

    static void Show()
    {
        System.Console.WriteLine($"== level {Application.loadedLevel}, {Time.time:0.00} s, cursor {(Screen.lockCursor ? "locked" : "free")}");
        // Frame clears Drawn before OnGUI, so this lists only the last frame's GUI calls, in
        // screen pixels after GUI.matrix.
        foreach (var d in Engine.Drawn)
            System.Console.WriteLine($"   GUI {d.kind} \"{d.text}\" at {d.rect.x:0},{d.rect.y:0} size {d.rect.width:0}x{d.rect.height:0}");
        foreach (var o in Engine.Objects.Where(o => o.activeInHierarchy))
        {
            var parts = new System.Collections.Generic.List<string> { o.name + " " + o.transform.position };
            if (o.GetComponent(typeof(GUIText)) is GUIText t) parts.Add($"text \"{t.text}\" alpha {t.font.material.color.a:0.00}");
            if (o.GetComponent(typeof(GUITexture)) is GUITexture g) parts.Add($"texture {g.texture?.name} {g.color}");
            // A LineRenderer starts with two points, so only one set to zero vertices is skipped.
            if (o.GetComponent(typeof(LineRenderer)) is LineRenderer l && l.positions.Length > 0)
                parts.Add($"line {l.positions.Length} points, x {l.positions.Min(p => p.x):0.00}..{l.positions.Max(p => p.x):0.00}, y {l.positions.Min(p => p.y):0.00}..{l.positions.Max(p => p.y):0.00}");
            if (o.GetComponent(typeof(AudioSource)) is AudioSource a && a.clip != null)
                parts.Add($"sound {a.clip.name} {(a.isPlaying ? "playing" : "stopped")} volume {a.volume:0.00} pitch {a.pitch:0.000}{(a.mute ? " muted" : "")}");
            System.Console.WriteLine("   " + string.Join("; ", parts));
        }
    }
}
