// Stand-in for Unity's static services (Debug, Time, Application, Input, Screen), its enums and its
// script attributes; not the real engine.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogWarning(object message)
        {
            Console.WriteLine("Warning: " + message);
        }

        public static void LogWarning(object message, Object context)
        {
            LogWarning(message);
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    public static class Application
    {
        // The host's: set by Quit, read by the host to end.
        internal static bool quitRequested;

        public static void Quit()
        {
            quitRequested = true;
        }
    }

    public static class Screen
    {
        public const int width = 800;
        public const int height = 600;
    }

    /// <summary>The host sets the mouse and keys before a frame; a "down" or "up" lasts the frame it changes.</summary>
    public static class Input
    {
        static bool held, wasHeld;
        static HashSet<KeyCode> keys = new HashSet<KeyCode>(), lastKeys = new HashSet<KeyCode>();

        public static Vector3 mousePosition { get; private set; }

        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && held && !wasHeld;
        }

        public static bool GetMouseButtonUp(int button)
        {
            return button == 0 && !held && wasHeld;
        }

        public static bool GetKey(KeyCode key)
        {
            return keys.Contains(key);
        }

        public static bool GetButtonDown(string buttonName)
        {
            return buttonName == "Jump" && keys.Contains(KeyCode.Space) && !lastKeys.Contains(KeyCode.Space);
        }

        // The host's: the mouse for the next frame (pixels, origin bottom left).
        internal static void SetMouse(float x, float y, bool down)
        {
            mousePosition = new Vector3(x, y, 0f);
            held = down;
        }

        // The host's.
        internal static void SetKey(KeyCode key, bool down)
        {
            if (down) keys.Add(key);
            else keys.Remove(key);
        }

        internal static void EndFrame()
        {
            wasHeld = held;
            lastKeys = new HashSet<KeyCode>(keys);
        }

        internal static void Release()
        {
            held = wasHeld = false;
            keys.Clear();
            lastKeys.Clear();
        }
    }

    public enum KeyCode { Space, UpArrow, DownArrow }

    public enum HideFlags { None, DontSave }

    public enum ForceMode { Acceleration }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class CreateAssetMenuAttribute : Attribute
    {
        public string menuName { get; set; }
    }
}
