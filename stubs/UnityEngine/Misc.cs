// A plain stand-in for the Unity engine, which cannot be had here: time, input, settings and the
// plain components (renderers, animator, audio) with no drawing or sound; each keeps what it was told.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    // What the engine's part sets for this frame.
    public static class Input
    {
        public static Vector3 mousePosition { get; set; }
        public static bool mouseButtonDown;
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static bool GetMouseButtonDown(int button) => button == 0 && mouseButtonDown;
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float value) ? value : 0;
    }

    public static class Application
    {
        public static void Quit() => Engine.quit = true;
    }

    // Kept in memory.
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> values = new Dictionary<string, int>();
        public static void SetInt(string key, int value) => values[key] = value;
        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out int value) ? value : defaultValue;
    }

    public class Material
    {
        public Color color = Color.white;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material = new Material();
    }

    public class LineRenderer : Renderer
    {
        public Vector3[] positions = new Vector3[0];
        public void SetPositions(Vector3[] positions) => this.positions = positions;
    }

    public class Animator : Component
    {
        public List<string> triggers = new List<string>();
        public void SetTrigger(string name) => triggers.Add(name);
    }

    public class AudioSource : Component
    {
        public int plays;
        public void Play() => plays++;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Button : Component
    {
        public bool interactable = true;
    }

    public class Slider : Component
    {
        public float value = 1;
    }
}

namespace UnityEngine.EventSystems
{
    using System.Linq;

    public class EventSystem : Component
    {
        // Set by the engine's part while the pointer is on a UI element.
        public bool pointerOverUI;
        public static EventSystem current => Engine.Components().OfType<EventSystem>().FirstOrDefault();
        public bool IsPointerOverGameObject() => pointerOverUI;
    }
}
