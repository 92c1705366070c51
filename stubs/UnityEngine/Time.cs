// Stand-in for the Unity engine: only the members this project calls.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        static double gameTime;
        static double realTime;

        // The frame's real time times timeScale as it stood when the frame began.
        public static float deltaTime { get; private set; }

        public static float time => (float)gameTime;

        public static float realtimeSinceStartup => (float)realTime;

        public static float timeScale { get; set; } = 1f;

        internal static double exactTime => gameTime;

        internal static void Advance(float realSeconds)
        {
            deltaTime = realSeconds * timeScale;
            gameTime += deltaTime;
            realTime += realSeconds;
        }

        internal static void ResetClock()
        {
            gameTime = 0;
            realTime = 0;
            deltaTime = 0f;
            timeScale = 1f;
        }
    }

    // The keys this project binds.
    public enum KeyCode
    {
        Escape, Space, A, D, E, UpArrow, LeftArrow, RightArrow, LeftControl, RightControl,
    }

    public static partial class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();

        public static Gyroscope gyro { get; } = new Gyroscope();

        public static bool anyKey => held.Count > 0;

        public static bool GetKey(KeyCode key) => held.Contains(key);

        // The host holds a key down or releases it.
        public static void SetKey(KeyCode key, bool down)
        {
            if (down)
            {
                held.Add(key);
            }
            else
            {
                held.Remove(key);
            }
        }

        internal static void ResetInput()
        {
            held.Clear();
            gyro.enabled = false;
            gyro.gravity = Vector3.zero;
        }
    }

    public sealed class Gyroscope
    {
        internal Gyroscope()
        {
        }

        public bool enabled { get; set; }

        // Set by the host: the device's tilt.
        public Vector3 gravity { get; set; }
    }

    public static class SystemInfo
    {
        // Set by the host.
        public static bool supportsGyroscope;
    }
}
