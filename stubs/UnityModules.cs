// Stand-in for Unity's UI, events, audio mixer and scene manager, not Unity itself: only what
// src/ and its host use.
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

    public class UnityEvent<T0>
    {
        readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();
        public void AddListener(UnityAction<T0> call) => listeners.Add(call);
        public void Invoke(T0 arg0) => listeners.ForEach(l => l(arg0));
    }
}

namespace UnityEngine.EventSystems
{
    // Named by a using in src/; nothing in it is called.
    class EventSystem { }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    public class Text : Behaviour
    {
        public string text;
    }

    public class Image : Behaviour { }

    public class Toggle : Behaviour
    {
        public bool isOn;
    }

    public class Slider : Behaviour
    {
        float _value;
        public float minValue = 0f, maxValue = 1f;
        public UnityEvent<float> onValueChanged = new UnityEvent<float>();

        // Held in range; a change is announced to the listeners.
        public float value
        {
            get { return _value; }
            set
            {
                float v = Mathf.Clamp(value, minValue, maxValue);
                if (v != _value)
                {
                    _value = v;
                    onValueChanged.Invoke(v);
                }
            }
        }

        public float normalizedValue => maxValue == minValue ? 0f : (_value - minValue) / (maxValue - minValue);
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
        readonly Dictionary<string, float> parameters = new Dictionary<string, float>();

        public bool SetFloat(string name, float value)
        {
            parameters[name] = value;
            return true;
        }

        public bool GetFloat(string name, out float value) => parameters.TryGetValue(name, out value);
    }
}

namespace UnityEngine.SceneManagement
{
    using UnityEngine.Events;

    public enum LoadSceneMode { Single }

    public struct Scene
    {
        public string name { get; internal set; }
    }

    // A load takes effect at the end of the frame; sceneLoaded then lets the host build the scene.
    public static class SceneManager
    {
        static Scene active;
        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

        public static void LoadScene(string sceneName) => Engine.sceneToLoad = sceneName;
        public static Scene GetActiveScene() => active;

        internal static void Loaded(string sceneName)
        {
            active = new Scene { name = sceneName };
            sceneLoaded?.Invoke(active, LoadSceneMode.Single);
        }

        internal static void Reset()
        {
            active = new Scene();
            sceneLoaded = null;
        }
    }
}
