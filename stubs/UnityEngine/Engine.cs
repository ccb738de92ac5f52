// Stand-in for the Unity engine (see README.md): time, the frame call for the host, the text screen,
// scene unloading, PlayerPrefs, Debug and TextMeshPro's text.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; private set; }
        public static float unscaledTime { get; private set; }
        public static float deltaTime { get; private set; }
        public static int frameCount { get; private set; }

        internal static void Advance(float dt)
        {
            frameCount++;
            deltaTime = dt;
            time += dt;
            unscaledTime += dt;
        }
    }

    /// <summary>What the host does with the engine: run frames, read and use the screen, change scenes.</summary>
    public static class Engine
    {
        private static List<ScreenLine> drawing = new List<ScreenLine>();
        private static readonly Queue<KeyCode> keys = new Queue<KeyCode>();
        private static int click = -1;
        private static string typed;

        /// <summary>The controls drawn in the last OnGUI pass, one line each.</summary>
        public static IReadOnlyList<ScreenLine> Screen { get; private set; } = new List<ScreenLine>();

        /// <summary>Clicks the control at this line of the screen in the next pass.</summary>
        public static void Click(int line) => click = line;
        /// <summary>Types this text into the text field in the next pass, in place of its value.</summary>
        public static void Type(string text) => typed = text;
        /// <summary>Queues a key press, sent to OnGUI in a later pass.</summary>
        public static void PressKey(KeyCode key) => keys.Enqueue(key);

        /// <summary>Advances time, calls Update on every active enabled behaviour, then OnGUI once.</summary>
        public static void Frame(float deltaTime = 0.02f)
        {
            Time.Advance(deltaTime);
            foreach (var b in Behaviours()) if (b.live) Messages.Send(b, "Update");

            Event.current = keys.Count > 0 ? new Event { type = EventType.KeyDown, keyCode = keys.Dequeue() }
                : new Event { type = click >= 0 ? EventType.MouseUp : EventType.Repaint };
            drawing = new List<ScreenLine>();
            foreach (var b in Behaviours()) if (b.live) Messages.Send(b, "OnGUI");
            Screen = drawing;
            click = -1;
            typed = null;
        }

        private static MonoBehaviour[] Behaviours() => Object.Live.OfType<MonoBehaviour>().Where(b => b.live).ToArray();

        /// <summary>Adds a line to the screen; true when the host clicked it.</summary>
        internal static bool Draw(string text, GUIStyle style)
        {
            drawing.Add(new ScreenLine { Text = text, Style = style });
            return drawing.Count - 1 == click;
        }

        internal static string TakeTyped()
        {
            var text = typed;
            typed = null;
            return text;
        }

        /// <summary>Destroys every root object not kept with DontDestroyOnLoad, as a scene change does.</summary>
        public static void UnloadScene()
        {
            foreach (var go in Object.Live.OfType<GameObject>().Where(g => g.transform.parent == null && !g.persistent).ToArray())
                Object.DestroyImmediate(go);
        }
    }

    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, string> Values = new Dictionary<string, string>();
        public static string GetString(string key, string defaultValue) => Values.TryGetValue(key, out var v) ? v : defaultValue;
        public static void SetString(string key, string value) => Values[key] = value;
    }

    public static class Debug
    {
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
        public static void LogException(Exception exception) => Console.WriteLine("Exception: " + exception);
    }
}

namespace TMPro
{
    public enum TextAlignmentOptions { TopLeft = 257, Top = 258, Left = 513, Center = 514, Right = 516 }

    public class TMP_Text : UnityEngine.MonoBehaviour
    {
        public string text = "";
        public float fontSize = 36f;
        public float fontSizeMin, fontSizeMax;
        public bool enableAutoSizing;
        public TextAlignmentOptions alignment = TextAlignmentOptions.TopLeft;
    }

    public class TMP_FontAsset : UnityEngine.Object
    {
        public UnityEngine.Font sourceFontFile;
    }
}
