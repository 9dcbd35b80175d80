// Stand-in for the Unity engine (not Unity's code): value types, input, randomness, logging and
// the other small types that the scripts in src/ call.
using System;

namespace UnityEngine
{
    /// <summary>
    /// Imitates the Unity value types, input, randomness and logging that the scripts call.
    /// </summary>
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 zero => new Vector2(0, 0);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y) : this(x, y, 0) { }
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);
    }

    public struct Quaternion
    {
        public static Quaternion identity => default;
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        public static float Range(float minInclusive, float maxInclusive) => minInclusive + (float)random.NextDouble() * (maxInclusive - minInclusive);
        public static int Range(int minInclusive, int maxExclusive) => random.Next(minInclusive, maxExclusive);
    }

    public enum KeyCode { A, D, UpArrow, DownArrow, LeftArrow, RightArrow }

    // Keys the host presses are held down for one frame.
    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) => Engine.keys.Contains(key);
        public static bool GetKey(KeyCode key) => Engine.keys.Contains(key);

        /// <summary>
        /// Unity smooths Horizontal and throws for an axis name it does not define, but here the
        /// value jumps straight to -1, 0 or 1, and any other name gives 0.
        /// </summary>
        public static float GetAxis(string axisName)
        {
            bool right = GetKey(KeyCode.D) || GetKey(KeyCode.RightArrow);
            bool left = GetKey(KeyCode.A) || GetKey(KeyCode.LeftArrow);
            return axisName == "Horizontal" ? (right ? 1 : 0) - (left ? 1 : 0) : 0;
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        // What the host reports.
        public static NetworkReachability internetReachability { get; internal set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction<T0>(T0 arg0);
}
