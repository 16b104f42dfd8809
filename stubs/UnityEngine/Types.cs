// Stand-in for the Unity engine's plain types and services (UnityEngine.dll), not the engine
// itself: only the members that this project's scripts call.
using System;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public override string ToString() => $"({x}, {y}, {z})";
    }

    public enum RuntimePlatform
    {
        LinuxPlayer,
        IPhonePlayer
    }

    public static class Application
    {
        /// <summary>This stand-in runs on the host, never as the iPhone player.</summary>
        public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;

        /// <summary>There is no browser here: the address is written to standard output.</summary>
        public static void OpenURL(string url) => Console.WriteLine("Application.OpenURL: " + url);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public class Sprite : Object
    {
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public RequireComponent(Type requiredComponent)
        {
        }
    }
}
