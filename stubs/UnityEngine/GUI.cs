// Stand-in of the Unity engine (UnityEngine): immediate-mode GUI, GUI textures, textures, Resources, renderers
// and particle emitters. Nothing is rendered: each OnGUI pass records what it drew for the host to print, and
// a click the host gives is taken by the first button that holds it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public enum ScaleMode
    {
        StretchToFill = 0,
        ScaleToFit = 2,
    }

    public enum TextAnchor
    {
        UpperCenter = 1,
        MiddleLeft = 3,
    }

    public class Texture : Object
    {
        public int width { get; protected set; }
        public int height { get; protected set; }
    }

    public sealed class Texture2D : Texture
    {
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }
    }

    public static class Resources
    {
        // Reads path.png from the Resources folder beside the program: a texture of the PNG's size, or null.
        public static Object Load(string path)
        {
            // Only a PNG file is looked for, and only its size is read, whereas Unity's
            // Resources.Load returns any asset type stored under the path.
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png");
            if (!File.Exists(file)) return null;
            byte[] header = new byte[24];
            using (FileStream stream = File.OpenRead(file)) stream.ReadExactly(header);
            int width = header[16] << 24 | header[17] << 16 | header[18] << 8 | header[19];
            int height = header[20] << 24 | header[21] << 16 | header[22] << 8 | header[23];
            return new Texture2D(width, height) { name = Path.GetFileName(path) };
        }

        public static Object Load(string path, Type systemTypeInstance)
        {
            Object loaded = Load(path);
            return systemTypeInstance.IsInstanceOfType(loaded) ? loaded : null;
        }
    }

    public sealed class Material : Object
    {
        public Color color { get; set; } = new Color(1, 1, 1, 1);
        public Vector2 mainTextureOffset { get; set; }
    }

    public sealed class Renderer : Component
    {
        Material ownMaterial;

        public bool enabled { get; set; } = true;
        public Material material { get => ownMaterial ??= new Material(); set => ownMaterial = value; }
    }

    public sealed class ParticleEmitter : Component
    {
        public bool emit { get; set; }
        public Vector3 localVelocity { get; set; }
    }

    public sealed class GUITexture : Behaviour
    {
        public Texture texture { get; set; }
        public Rect pixelInset { get; set; }

        // Screen point in pixels from the bottom-left.
        public bool HitTest(Vector3 screenPosition)
        {
            if (!enabled || !gameObject.activeInHierarchy) return false;
            Vector3 p = transform.position;
            return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height)
                .Contains(new Vector2(screenPosition.x, screenPosition.y));
        }
    }

    public sealed class GUIText : Behaviour
    {
    }

    public sealed class RectOffset
    {
        public int left { get; set; }
        public int right { get; set; }
        public int top { get; set; }
        public int bottom { get; set; }
    }

    public sealed class GUIStyleState
    {
        public Texture2D background { get; set; }
    }

    public sealed class GUIStyle
    {
        public string name { get; set; } = "";
        public GUIStyleState normal { get; set; } = new GUIStyleState();
        public TextAnchor alignment { get; set; }
        public RectOffset padding { get; set; } = new RectOffset();
        public int fontSize { get; set; }
    }

    public sealed class GUISkin : Object
    {
        public GUIStyle window { get; set; } = new GUIStyle();
        public GUIStyle label { get; set; } = new GUIStyle();
        public GUIStyle button { get; set; } = new GUIStyle();
    }

    // host-only: one thing an OnGUI pass drew, in screen pixels from the top-left
    public sealed class GuiDraw
    {
        public string Kind { get; internal set; }
        public string Name { get; internal set; }
        public Rect Rect { get; internal set; }
        public float Angle { get; internal set; }
    }

    public static class GUIUtility
    {
        /// <summary>
        /// The pivot is ignored and only the angle is added up for recording, whereas Unity rotates
        /// GUI.matrix around the pivot.
        /// </summary>
        public static void RotateAroundPivot(float angle, Vector2 pivotPoint) => GUI.angle += angle;
    }

    public static class GUI
    {
        internal static List<GuiDraw> lastPass = new List<GuiDraw>();
        static List<GuiDraw> pass = new List<GuiDraw>();
        static List<Rect> lastWindows = new List<Rect>(), windows = new List<Rect>();
        static Rect? window;
        internal static Vector2? click;
        internal static float angle;

        public delegate void WindowFunction(int id);

        /// <summary>
        /// Only stored; nothing here orders drawing or input by it, whereas Unity's GUI.depth does.
        /// </summary>
        public static int depth { get; set; }

        internal static void Reset()
        {
            lastPass = new List<GuiDraw>();
            lastWindows = new List<Rect>();
            click = null;
        }

        internal static void BeginPass()
        {
            pass = new List<GuiDraw>();
            windows = new List<Rect>();
            angle = 0;
        }

        internal static void EndPass()
        {
            lastPass = pass;
            lastWindows = windows;
            click = null;
        }

        static Rect OnScreen(Rect r) => window is Rect w ? new Rect(r.x + w.x, r.y + w.y, r.width, r.height) : r;

        static void Record(string kind, string name, Rect position) =>
            pass.Add(new GuiDraw { Kind = kind, Name = name, Rect = OnScreen(position), Angle = angle });

        public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode = ScaleMode.StretchToFill, bool alphaBlend = true, float imageAspect = 0)
        {
            if (image == null)
            {
                Host.Log("Warning: null texture passed to GUI.DrawTexture");
                return;
            }
            Record("Texture", image.name, position);
        }

        public static void Box(Rect position, Texture image) => Record("Box", image?.name, position);

        public static void Label(Rect position, string text, GUIStyle style) => Record("Label", text, position);

        public static bool Button(Rect position, string text, GUIStyle style) => Pressed(position, style?.name);

        public static bool Button(Rect position, Texture image, GUIStyle style) => Pressed(position, style?.name);

        // A click inside a window of the last pass belongs to that window's buttons only.
        static bool Pressed(Rect position, string name)
        {
            Record("Button", name, position);
            if (click is not Vector2 point || !OnScreen(position).Contains(point)) return false;
            bool inWindow = window is Rect w ? w.Contains(point) : !lastWindows.Any(r => r.Contains(point));
            if (inWindow) click = null;
            return inWindow;
        }

        /// <summary>
        /// The title text is not recorded, whereas Unity shows it in the window.
        /// </summary>
        public static Rect Window(int id, Rect clientRect, WindowFunction func, string text, GUIStyle style)
        {
            Record("Window", style?.name, clientRect);
            windows.Add(clientRect);
            window = clientRect;
            try
            {
                func(id);
            }
            finally
            {
                window = null;
            }
            return clientRect;
        }
    }
}
