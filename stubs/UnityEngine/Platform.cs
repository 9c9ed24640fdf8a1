// Stand-in for the Unity engine's input, camera, screen, application and PlayerPrefs. The host
// sets the input of the next frame; PlayerPrefs are kept as key=value lines in PlayerPrefs.txt in
// the working directory, so that settings last between runs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public enum TouchPhase
    {
        Began,
        Moved,
        Stationary,
        Ended,
        Canceled
    }

    public enum KeyCode
    {
        None = 0,
        Escape = 27
    }

    public struct Touch
    {
        public TouchPhase phase;

        public Vector2 position;
    }

    public static class Input
    {
        /// <summary>Set by the host: the touches of the next frame, spent with it.</summary>
        public static Touch[] touches = new Touch[0];

        /// <summary>Set by the host: whether the left mouse button is held, until it says otherwise.</summary>
        public static bool mouseHeld;

        public static Vector3 mousePosition;

        /// <summary>Set by the host: the key pressed in the next frame, spent with it.</summary>
        public static KeyCode keyDown;

        private static bool mouseHeldBefore;

        public static int touchCount => touches.Length;

        public static Touch GetTouch(int index) => touches[index];

        public static bool GetMouseButton(int button) => button == 0 && mouseHeld;

        public static bool GetMouseButtonDown(int button) => GetMouseButton(button) && !mouseHeldBefore;

        public static bool GetMouseButtonUp(int button) => button == 0 && !mouseHeld && mouseHeldBefore;

        public static bool GetKeyDown(KeyCode key) => key == keyDown;

        internal static void EndFrame()
        {
            mouseHeldBefore = mouseHeld;
            touches = new Touch[0];
            keyDown = KeyCode.None;
        }
    }

    /// <summary>An orthographic camera whose world units are screen pixels.</summary>
    public class Camera
    {
        public static Camera main { get; } = new Camera();

        public Vector3 ScreenToWorldPoint(Vector3 position) => position;
    }

    public static class Screen
    {
        public static int width => 1080;

        public static int height => 1920;
    }

    public static class Application
    {
        public static event Action quitting;

        public static void OpenURL(string url) => Console.WriteLine("Application.OpenURL " + url);

        public static void Quit()
        {
            Console.WriteLine("Application.Quit");
            quitting?.Invoke();
        }
    }

    public static class PlayerPrefs
    {
        private const string FileName = "PlayerPrefs.txt";

        private static Dictionary<string, int> values;

        private static Dictionary<string, int> Values => values ??= File.Exists(FileName) ? File.ReadAllLines(FileName).Select(line => line.Split('=')).ToDictionary(pair => pair[0], pair => int.Parse(pair[1])) : new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue = 0) => Values.TryGetValue(key, out int value) ? value : defaultValue;

        public static void SetInt(string key, int value) => Values[key] = value;

        public static void Save() => File.WriteAllLines(FileName, Values.Select(pair => pair.Key + "=" + pair.Value));

        internal static void Reload() => values = null;
    }
}
