// Stand-in for Unity 4's drawing, GUI, input, screen and application API as far as the game's
// scripts call it: each keeps what it is given for the host to show. Not Unity; nothing is rendered.
using System;
using System.Linq;

namespace UnityEngine
{
    public class Texture : Object { }

    public class Shader : Object
    {
        /// <summary>
        /// Any name gives a new shader here; Unity's Shader.Find returns null for a shader it
        /// cannot find.
        /// </summary>
        public static Shader Find(string name) => new Shader { name = name };
    }

    public class Material : Object
    {
        public Shader shader;
        public Color color = Color.white;

        public Material(Shader shader) { this.shader = shader; }
    }

    public class Font : Object
    {
        public Material material;
    }

    public class GUIText : Behaviour
    {
        public string text = "";
        public Font font;
    }

    public class GUITexture : Behaviour
    {
        public Texture texture;
        public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
    }

    public class GUIStyleState
    {
        public Color textColor = Color.white;
    }

    public class GUIStyle
    {
        public GUIStyleState normal = new GUIStyleState();
    }

    public class LineRenderer : Component
    {
        public Material material;
        public bool useWorldSpace = true;
        public Color startColor = Color.white, endColor = Color.white;
        public float startWidth = 1, endWidth = 1;
        public Vector3[] positions = new Vector3[2];

        public void SetColors(Color start, Color end) { startColor = start; endColor = end; }
        public void SetWidth(float start, float end) { startWidth = start; endWidth = end; }
        public void SetVertexCount(int count) => Array.Resize(ref positions, count);

        public void SetPosition(int index, Vector3 position)
        {
            if (index < 0 || index >= positions.Length) Debug.LogError("LineRenderer.SetPosition index out of bounds!");
            else positions[index] = position;
        }
    }

    public class Camera : Behaviour { }

    public static class GL
    {
        public static bool wireframe;
    }

    public static class GUI
    {
        public static Matrix4x4 matrix = Matrix4x4.identity;

        /// <summary>
        /// Styles are ignored throughout this GUI. Button below fires when the left button goes
        /// down; Unity's GUI.Button reports a click when the button is released inside it.
        /// </summary>
        public static void Box(Rect position, string text, GUIStyle style) => Draw("Box", position, text);

        /// <summary>True when the left button went down this frame with the pointer inside the button.</summary>
        public static bool Button(Rect position, string text, GUIStyle style) =>
            Draw("Button", position, text).Contains(Engine.Pointer) && Input.GetMouseButtonDown(0);

        static Rect Draw(string kind, Rect r, string text)
        {
            var a = matrix.MultiplyPoint(new Vector3(r.x, r.y, 0));
            var b = matrix.MultiplyPoint(new Vector3(r.x + r.width, r.y + r.height, 0));
            var onScreen = new Rect(a.x, a.y, b.x - a.x, b.y - a.y);
            Engine.Drawn.Add((kind, text, onScreen));
            return onScreen;
        }
    }

    public enum KeyCode { A, D, S, W, UpArrow, DownArrow, LeftArrow, RightArrow, Escape, Mouse0, Mouse1 }

    /// <summary>Reads what the host holds this frame (Engine.Held, MouseX, MouseY, Pointer).</summary>
    public static class Input
    {
        public static bool anyKey => Engine.Held.Count > 0;
        public static bool GetKeyDown(KeyCode key) => Engine.Held.Contains(key) && !Engine.was.Contains(key);
        public static bool GetMouseButton(int button) => Engine.Held.Contains(KeyCode.Mouse0 + button);
        public static bool GetMouseButtonDown(int button) => GetKeyDown(KeyCode.Mouse0 + button);

        /// <summary>
        /// Axes read a raw -1, 0 or 1 with no smoothing, and any unrecognised name reads as
        /// Vertical; Unity smooths the keyboard axes and throws for an axis that is not set up.
        /// </summary>
        public static float GetAxis(string axisName) =>
            axisName == "Mouse X" ? Engine.MouseX :
            axisName == "Mouse Y" ? Engine.MouseY :
            axisName == "Horizontal" ? Held(KeyCode.D, KeyCode.RightArrow) - Held(KeyCode.A, KeyCode.LeftArrow) :
            Held(KeyCode.W, KeyCode.UpArrow) - Held(KeyCode.S, KeyCode.DownArrow);

        static float Held(KeyCode key, KeyCode arrow) => Engine.Held.Contains(key) || Engine.Held.Contains(arrow) ? 1 : 0;
    }

    public static class Screen
    {
        public static int width = 1200, height = 800;
        public static bool fullScreen, lockCursor, showCursor = true;
    }

    public enum RuntimePlatform { WindowsPlayer, OSXWebPlayer, WindowsWebPlayer }

    public static class Application
    {
        public static RuntimePlatform platform;
        public static int loadedLevel { get; internal set; }
        public static int levelCount => Engine.Levels.Count;
        public static void LoadLevel(int index) => Engine.pending = index;
        public static void Quit() => Engine.Quit = true;
    }

    public static class Debug
    {
        /// <summary>Every line goes to Engine.Log; standard output skips a line that repeats the one before.</summary>
        public static void Log(object message)
        {
            var line = message.ToString();
            if (Engine.Log.LastOrDefault() != line) Console.WriteLine(line);
            Engine.Log.Add(line);
        }

        public static void LogError(object message) => Log(message);
    }
}
