// Stand-in for the Unity engine (see README.md): the immediate-mode GUI. The screen is a list of lines,
// one per control drawn in the last OnGUI pass, that the host can print, click and type into.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum EventType { MouseDown = 0, MouseUp = 1, KeyDown = 4, KeyUp = 5, Repaint = 7, Layout = 8, Used = 12 }
    public enum KeyCode { None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32, E = 101, Mouse0 = 323 }
    public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }
    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
    public enum TextClipping { Overflow, Clip }

    public class Event
    {
        public static Event current { get; internal set; } = new Event { type = EventType.Repaint };
        public EventType type;
        public KeyCode keyCode;
        public void Use() => type = EventType.Used;
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1920 by 1080 here; Unity gives the size of the actual window.
        /// </summary>
        public static int width => 1920;
        public static int height => 1080;
    }

    public class Font : Object
    {
        public Font() { }
        public Font(string name) { this.name = name; }
    }

    public class GUIContent
    {
        public string text;
        public GUIContent() : this("") { }
        public GUIContent(string text) { this.text = text; }
        public static GUIContent none => new GUIContent();
    }

    public class RectOffset
    {
        public int left, right, top, bottom;
        public RectOffset() { }
        public RectOffset(int left, int right, int top, int bottom) { this.left = left; this.right = right; this.top = top; this.bottom = bottom; }
        public int horizontal => left + right;
        public int vertical => top + bottom;
        internal RectOffset Copy() => new RectOffset(left, right, top, bottom);
    }

    public class GUIStyleState
    {
        public Texture2D background;
        public Color textColor;
        internal GUIStyleState Copy() => new GUIStyleState { background = background, textColor = textColor };
    }

    public class GUIStyle
    {
        public Font font;
        public int fontSize;
        public FontStyle fontStyle;
        public TextAnchor alignment;
        public bool wordWrap;
        public TextClipping clipping;
        public GUIStyleState normal { get; set; } = new GUIStyleState();
        public GUIStyleState hover { get; set; } = new GUIStyleState();
        public GUIStyleState active { get; set; } = new GUIStyleState();
        public GUIStyleState focused { get; set; } = new GUIStyleState();
        public RectOffset margin { get; set; } = new RectOffset();
        public RectOffset padding { get; set; } = new RectOffset();
        public RectOffset border { get; set; } = new RectOffset();

        public GUIStyle() { }

        /// <summary>A copy whose states and offsets are its own.</summary>
        public GUIStyle(GUIStyle other)
        {
            font = other.font; fontSize = other.fontSize; fontStyle = other.fontStyle; alignment = other.alignment;
            wordWrap = other.wordWrap; clipping = other.clipping;
            normal = other.normal.Copy(); hover = other.hover.Copy(); active = other.active.Copy(); focused = other.focused.Copy();
            margin = other.margin.Copy(); padding = other.padding.Copy(); border = other.border.Copy();
        }

        public static GUIStyle none => new GUIStyle();

        /// <summary>A plain measure: half the font size a character, 1.2 font sizes a line, plus the padding.</summary>
        public Vector2 CalcSize(GUIContent content)
        {
            // Unity measures the glyphs of the font, so sizes here are only rough.
            int size = fontSize > 0 ? fontSize : 13;
            return new Vector2(content.text.Length * size * 0.5f + padding.horizontal, size * 1.2f + padding.vertical);
        }
    }

    public class GUISkin : Object
    {
        public GUIStyle verticalScrollbar = new GUIStyle();
    }

    /// <summary>Sizes only place controls; the text screen has no use for them.</summary>
    public sealed class GUILayoutOption { }

    /// <summary>One control drawn in the last OnGUI pass: labels as their text, buttons as [text], the text field as its value.</summary>
    public sealed class ScreenLine
    {
        public string Text { get; internal set; }
        public GUIStyle Style { get; internal set; }
        public override string ToString() => Text;
    }

    public static class GUI
    {
        public static Matrix4x4 matrix { get; set; } = Matrix4x4.identity;
        public static GUISkin skin { get; } = new GUISkin();

        public static void Box(Rect position, GUIContent content, GUIStyle style)
        {
            // Unity draws the box's background even with no text; here an empty box leaves no
            // line.
            if (!string.IsNullOrEmpty(content.text)) Engine.Draw(content.text, style);
        }

        // Pictures have no line on the text screen.
        public static void DrawTextureWithTexCoords(Rect position, Texture image, Rect texCoords) { }
    }

    public static class GUILayout
    {
        public static GUILayoutOption Width(float width) => new GUILayoutOption();
        public static GUILayoutOption Height(float height) => new GUILayoutOption();
        public static GUILayoutOption ExpandHeight(bool expand) => new GUILayoutOption();

        public static void Label(string text, GUIStyle style, params GUILayoutOption[] options) => Engine.Draw(text, style);
        public static bool Button(string text, GUIStyle style, params GUILayoutOption[] options) => Engine.Draw("[" + text + "]", style);

        public static string TextField(string text, int maxLength, GUIStyle style, params GUILayoutOption[] options)
        {
            var typed = Engine.TakeTyped();
            if (typed != null) text = typed.Length > maxLength ? typed.Substring(0, maxLength) : typed;
            Engine.Draw(text, style);
            return text;
        }

        // Layout groups only place controls; the text screen keeps their order.
        public static void Space(float pixels) { }
        public static void FlexibleSpace() { }
        public static void BeginHorizontal(params GUILayoutOption[] options) { }
        public static void BeginHorizontal(GUIStyle style, params GUILayoutOption[] options) { }
        public static void EndHorizontal() { }
        public static void BeginVertical(params GUILayoutOption[] options) { }
        public static void EndVertical() { }
        public static void BeginArea(Rect screenRect) { }
        public static void EndArea() { }
        /// <summary>
        /// Always returns the position it was given; in Unity the returned position moves when the
        /// user scrolls.
        /// </summary>
        public static Vector2 BeginScrollView(Vector2 scrollPosition, bool alwaysShowHorizontal, bool alwaysShowVertical, GUIStyle horizontalScrollbar, GUIStyle verticalScrollbar, params GUILayoutOption[] options) => scrollPosition;
        public static void EndScrollView() { }
    }

    public static class GUILayoutUtility
    {
        /// <summary>
        /// Always placed at the origin here; Unity returns the rect that the layout reserves.
        /// </summary>
        public static Rect GetRect(float width, float height, params GUILayoutOption[] options) => new Rect(0, 0, width, height);
    }
}
