// Stand-in for the Unity engine's time, input, camera, sound, rendering and assets (not Unity
// itself), with only the members the game's scripts and the start call. There is no screen,
// sound device or renderer: the host feeds the input, and a clip "plays" for its length.
using System;
using System.Collections.Generic;

namespace UnityEngine {
    public static class Time {
        public static float deltaTime;
        public static float timeScale = 1;
        internal static float realtime;
    }

    public static class Input {
        // Held by the host until it sets them again.
        public static Dictionary<string, float> axes = new Dictionary<string, float>();
        public static Vector3 mousePosition;
        static int heldButton = -1;
        internal static bool pressBegan;

        // The host holds a mouse button down (-1: lets go).
        public static void Hold(int button) {
            pressBegan = button >= 0 && button != heldButton;
            heldButton = button;
        }

        public static float GetAxis(string axisName) {
            float value;
            axes.TryGetValue(axisName, out value);
            return value;
        }

        public static bool GetMouseButton(int button) { return button == heldButton; }
        public static bool GetMouseButtonDown(int button) { return pressBegan && button == heldButton; }
    }

    public static class Debug {
        public static void Log(object message) { Console.Error.WriteLine(message); }
        public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }
    }

    public class Camera : Component {
        public bool orthographic;
        public float orthographicSize = 5;

        public static Camera main { get { return FindObjectOfType<Camera>(); } }

        // A screen of 800 x 600 pixels; a perspective camera sees 60 degrees from top to bottom.
        public Vector3 ScreenToWorldPoint(Vector3 position) {
            float halfHeight = orthographic ? orthographicSize : position.z * 0.57735f;
            Vector3 local = new Vector3((position.x - 400) / 300 * halfHeight, (position.y - 300) / 300 * halfHeight, position.z);
            return transform.position + transform.rotation * local;
        }
    }

    public class AudioClip : Object {
        public float length;
    }

    public class AudioSource : Component {
        public AudioClip clip;
        public float volume = 1;
        float startedAt = float.NegativeInfinity;

        public bool isPlaying { get { return clip != null && Time.realtime - startedAt < clip.length; } }
        public void Play() { startedAt = Time.realtime; }
    }

    public class Material : Object {
        public Vector2 mainTextureOffset;
    }

    public class Renderer : Component {
        public Material material = new Material();
    }

    public class TextAsset : Object {
        public string text;
    }
}
