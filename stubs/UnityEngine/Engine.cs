// Stand-in for Unity: values, time, input, logging, saved settings and the plain components that the
// game scripts use. It draws, plays and simulates nothing.
using System;
using System.Collections.Generic;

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
    }

    /// <summary>
    /// Holds no channels, unlike Unity's Color, which has r, g, b and a.
    /// </summary>
    public struct Color
    {
    }

    public static class Time
    {
        /// <summary>
        /// Seconds since the scene was cleared, at the start of this frame.
        /// </summary>
        public static float time { get; internal set; }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    /// <summary>
    /// Only two keys exist here, unlike Unity's full KeyCode list.
    /// </summary>
    public enum KeyCode
    {
        Return,
        Space
    }

    public static class Input
    {
        /// <summary>
        /// True only in the frame that the key goes down.
        /// </summary>
        public static bool GetKeyDown(KeyCode key)
        {
            return EngineDriver.down.Contains(key);
        }

        public static bool GetMouseButtonDown(int button)
        {
            return EngineDriver.down.Contains(button);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.Error.WriteLine(message);
        }
    }

    public static class Cursor
    {
        public static bool visible { get; set; } = true;
    }

    /// <summary>
    /// Values live only in memory and survive EngineDriver.Clear, unlike Unity, which saves them to
    /// disk.
    /// </summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, string> strings = new Dictionary<string, string>();

        public static void SetString(string key, string value)
        {
            strings[key] = value;
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return strings.TryGetValue(key, out string value) ? value : defaultValue;
        }
    }

    /// <summary>
    /// Holds the parameters; a trigger reads back true through GetBool. It animates nothing.
    /// </summary>
    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> parameters = new Dictionary<string, bool>();

        public void SetBool(string name, bool value)
        {
            parameters[name] = value;
        }

        public bool GetBool(string name)
        {
            return parameters.TryGetValue(name, out bool value) && value;
        }

        /// <summary>
        /// The trigger stays set until it is overwritten, unlike Unity, where a transition that
        /// uses it resets it.
        /// </summary>
        public void SetTrigger(string name)
        {
            parameters[name] = true;
        }
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }
    }

    public class TextMesh : Component
    {
        public string text;
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public class Material : Object
    {
        public Texture mainTexture;
    }

    public class Texture : Object
    {
    }

    public class MovieTexture : Texture
    {
        public bool loop;

        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }
    }

    public class Collider : Component
    {
    }

    public sealed class SerializeField : Attribute
    {
    }

    public abstract class PropertyAttribute : Attribute
    {
    }

    public sealed class TextAreaAttribute : PropertyAttribute
    {
        public TextAreaAttribute(int minLines, int maxLines)
        {
        }
    }
}
