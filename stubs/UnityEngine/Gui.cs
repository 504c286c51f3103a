// Plain stand-in for the Unity engine's immediate-mode GUI: it records what each frame drew and answers the player's tap, text and slider.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class GUI
    {
        public static GUISkin skin;
        // This frame's input from the player, in GUI coordinates (origin top-left).
        public static Vector2? Tap;
        public static string Typed;
        public static float? Slid;
        // What this frame drew: kind, screen rect, then the texture or text.
        public static readonly List<string> Drawn = new List<string>();
        private static readonly Stack<Vector2> groups = new Stack<Vector2>();
        private static Vector2 offset;

        static Rect Place(Rect r)
        {
            return new Rect(r.x + offset.x, r.y + offset.y, r.width, r.height);
        }

        static void Draw(string kind, Rect r, string what)
        {
            r = Place(r);
            Drawn.Add($"{kind} {r.x:0} {r.y:0} {r.width:0} {r.height:0} {what}");
        }

        public static void BeginGroup(Rect position)
        {
            groups.Push(offset);
            offset = Place(position).position;
        }

        public static void EndGroup()
        {
            offset = groups.Pop();
        }

        public static void DrawTexture(Rect position, Texture image)
        {
            Draw("texture", position, image?.name);
        }

        public static void Label(Rect position, string text, GUIStyle style)
        {
            // Unlike Unity, which draws the text with the style's font, colour and alignment, this
            // stub ignores the style and only records the text.
            Draw("label", position, "\"" + text + "\"");
        }

        public static bool Button(Rect position, string text, GUIStyle style)
        {
            Draw("button", position, style.normal.background?.name + " \"" + text + "\"");
            return Tap.HasValue && Place(position).Contains(Tap.Value);
        }

        public static string TextField(Rect position, string text, GUIStyle style)
        {
            text = Typed ?? text;
            Draw("textfield", position, "\"" + text + "\"");
            return text;
        }

        public static float VerticalSlider(Rect position, float value, float topValue, float bottomValue)
        {
            value = Mathf.Clamp(Slid ?? value, Mathf.Min(topValue, bottomValue), Mathf.Max(topValue, bottomValue));
            Draw("slider", position, value.ToString());
            return value;
        }
    }

    public class GUIStyleState
    {
        public Texture2D background;
        public Color textColor;
    }

    public class GUIStyle
    {
        public GUIStyleState normal = new GUIStyleState(), hover = new GUIStyleState(), active = new GUIStyleState();
        public int fontSize;
        public FontStyle fontStyle;
        public TextAnchor alignment;
    }

    /// <summary>
    /// Empty here, while Unity's GUISkin holds a style for each kind of control.
    /// </summary>
    public class GUISkin : Object
    {
    }

    public class Texture : Object
    {
    }

    public class Texture2D : Texture
    {
    }

    public enum FontStyle
    {
        Normal, Bold, Italic
    }

    public enum TextAnchor
    {
        UpperLeft, MiddleLeft
    }
}
