// Stand-in for the Unity engine: time, screen, touches, log, gizmos and player preferences. The
// host sets the frame's touches and reads what the editor would draw.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime;
    }

    public static class Screen
    {
        public static int width = 1080;
    }

    public enum TouchPhase
    {
        Began,
        Moved,
        Ended
    }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    public static class Input
    {
        // This frame's touches, set by the host.
        public static Touch[] touches = new Touch[0];
        public static int touchCount => touches.Length;

        public static Touch GetTouch(int index)
        {
            return touches[index];
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Gizmos
    {
        // The lines drawn, since there is no editor view.
        public static List<(Vector3 from, Vector3 to)> lines = new List<(Vector3 from, Vector3 to)>();

        public static void DrawLine(Vector3 from, Vector3 to)
        {
            lines.Add((from, to));
        }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, int> values = new Dictionary<string, int>();

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return values.TryGetValue(key, out int value) ? value : defaultValue;
        }
    }
}
