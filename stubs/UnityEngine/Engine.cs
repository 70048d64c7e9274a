// A plain stand-in for the Unity engine, not the engine itself: input, time, log, screen, GUI and
// resources, with only the members that src/ and host/ call.
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public enum KeyCode { Escape, F, G, S, Mouse0 }

    // Set by the host; Down and Up hold only in the frame of the change. KeyCode.Mouse0 is mouse button 0.
    public static class Input
    {
        internal static bool button, lastButton;
        internal static HashSet<KeyCode> keys = new HashSet<KeyCode>(), lastKeys = new HashSet<KeyCode>();

        public static Vector3 mousePosition { get; internal set; }

        public static bool GetMouseButton(int b) => b == 0 && button;
        public static bool GetMouseButtonDown(int b) => b == 0 && button && !lastButton;
        public static bool GetMouseButtonUp(int b) => b == 0 && !button && lastButton;

        public static bool GetKey(KeyCode key) => key == KeyCode.Mouse0 ? GetMouseButton(0) : keys.Contains(key);
        public static bool GetKeyDown(KeyCode key) => key == KeyCode.Mouse0 ? GetMouseButtonDown(0) : keys.Contains(key) && !lastKeys.Contains(key);
        public static bool GetKeyUp(KeyCode key) => key == KeyCode.Mouse0 ? GetMouseButtonUp(0) : !keys.Contains(key) && lastKeys.Contains(key);
    }

    // A frame clock of 60 frames a second.
    public static class Time
    {
        internal static int frames;

        public static float deltaTime => 1f / 60;
        public static float realtimeSinceStartup => frames / 60f;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
    }

    public static class Screen
    {
        public static int width => 1920;
        public static int height => 1080;
    }

    // Records what is drawn in the frame. A slider that holds the pointer when the left button goes
    // down follows the pointer's x until release; GUI y counts from the top.
    public static class GUI
    {
        internal static readonly List<string> drawn = new List<string>();
        internal static int sliders, held = -1;

        public static void Label(Rect position, string text) => drawn.Add("label " + text);

        public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue)
        {
            int id = sliders++;
            float x = Input.mousePosition.x;
            if (Input.GetMouseButtonDown(0) && held < 0 && position.Contains(x, Screen.height - Input.mousePosition.y))
                held = id;
            if (held == id)
                value = Math.Clamp(leftValue + (x - position.x) / position.width * (rightValue - leftValue), leftValue, rightValue);
            drawn.Add("slider " + value);
            return value;
        }
    }

    public static class Resources
    {
        // The PNG at Resources/<path>.png beside the program, as a texture of its header's size.
        public static Object Load(string path)
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png");
            if (!File.Exists(file))
                return null;
            byte[] header = new byte[24];
            using (FileStream stream = File.OpenRead(file))
                stream.ReadExactly(header);
            return new Texture2D
            {
                name = Path.GetFileName(path),
                width = BinaryPrimitives.ReadInt32BigEndian(header.AsSpan(16)),
                height = BinaryPrimitives.ReadInt32BigEndian(header.AsSpan(20)),
            };
        }
    }

    public class Texture2D : Object
    {
        public int width { get; internal set; }
        public int height { get; internal set; }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { texture = texture };
    }

    public class AudioClip : Object { }
}
