// Stand-in for Unity's animation, sound, effect, light, camera and UI components (not Unity's
// code): they keep the state the game sets and count what it plays (a UI control calls its
// onValueChanged listeners when its value changes); there is no renderer, and
// clips, sprites and sounds are blank placeholders.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        Dictionary<string, float> floats = new Dictionary<string, float>();
        Dictionary<string, int> ints = new Dictionary<string, int>();
        Dictionary<string, bool> bools = new Dictionary<string, bool>();
        /// <summary>The state last asked for by Play.</summary>
        public string currentState;
        /// <summary>The trigger last set.</summary>
        public string lastTrigger;
        public Vector3 lookAtPosition, leftHandPosition;
        public Quaternion leftHandRotation = Quaternion.identity;
        public float lookAtWeight, leftHandWeight;

        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out var v) && v;
        public void SetInteger(string name, int value) => ints[name] = value;
        public int GetInteger(string name) => ints.TryGetValue(name, out var v) ? v : 0;
        public void SetFloat(string name, float value) => floats[name] = value;
        public float GetFloat(string name) => floats.TryGetValue(name, out var v) ? v : 0f;

        /// <summary>Damped: moves toward the value by deltaTime / dampTime of the gap.</summary>
        public void SetFloat(string name, float value, float dampTime, float deltaTime)
        {
            float current = GetFloat(name);
            floats[name] = dampTime <= 0 ? value : current + (value - current) * Mathf.Clamp01(deltaTime / dampTime);
        }

        public void SetTrigger(string name)
        {
            // Unlike Unity, which clears a trigger once a transition uses it, this stub keeps the
            // trigger true until SetBool sets it false.
            bools[name] = true;
            lastTrigger = name;
        }

        public void Play(string stateName) => currentState = stateName;

        /// <summary>
        /// Unity returns the humanoid avatar's mapped bone, or null for a rig that is not humanoid;
        /// this stub finds or creates a child named after the bone.
        /// </summary>
        public Transform GetBoneTransform(HumanBodyBones bone)
        {
            var found = transform.Find(bone.ToString());
            if (found != null) return found;
            var child = new GameObject(bone.ToString());
            child.transform.SetParent(transform, false);
            return child.transform;
        }

        public void SetLookAtWeight(float weight) => lookAtWeight = weight;
        public void SetLookAtPosition(Vector3 position) => lookAtPosition = position;
        public void SetIKPositionWeight(AvatarIKGoal goal, float weight) { if (goal == AvatarIKGoal.LeftHand) leftHandWeight = weight; }
        /// <summary>
        /// Ignored in this stub, though Unity applies the rotation weight; goals other than the
        /// left hand are dropped too.
        /// </summary>
        public void SetIKRotationWeight(AvatarIKGoal goal, float weight) { }
        public void SetIKPosition(AvatarIKGoal goal, Vector3 position) { if (goal == AvatarIKGoal.LeftHand) leftHandPosition = position; }
        public void SetIKRotation(AvatarIKGoal goal, Quaternion rotation) { if (goal == AvatarIKGoal.LeftHand) leftHandRotation = rotation; }
    }

    /// <summary>Legacy animation: Play remembers the clip and plays for one second of game time.</summary>
    public class Animation : Behaviour
    {
        public string clipName;
        public int playCount;
        float endTime = -1;
        public bool isPlaying => Time.time < endTime;

        public bool Play() => Play(clipName ?? "");
        public bool Play(string animation)
        {
            clipName = animation;
            playCount++;
            // Every clip lasts one second here, unlike Unity, where a clip plays for its own
            // length.
            endTime = Time.time + 1f;
            return true;
        }
    }

    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        /// <summary>The clip last played, and how many plays so far.</summary>
        public AudioClip lastPlayed;
        public int playCount;

        public void Play() => PlayOneShot(clip);
        public void PlayOneShot(AudioClip shot)
        {
            lastPlayed = shot;
            playCount++;
        }
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying;
        public int playCount;
        public void Play() { isPlaying = true; playCount++; }
    }

    public class Light : Behaviour
    {
        public LightShadows shadows = LightShadows.Soft;
    }

    public class Camera : Behaviour
    {
        public float aspect = 16f / 9f;

        /// <summary>The first active camera tagged MainCamera.</summary>
        public static Camera main
        {
            get
            {
                foreach (var go in EngineHost.objects)
                    if (go.Live && go.tag == "MainCamera" && go.GetComponent<Camera>() is Camera c && c.enabled) return c;
                return null;
            }
        }
    }

    public class TextMesh : Component
    {
        public string text = "";
    }

    public class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic
    {
        float fill = 1;
        public Sprite sprite;
        public float fillAmount { get => fill; set => fill = Mathf.Clamp01(value); }
    }

    /// <summary>A control's value: setting it to a new value calls onValueChanged, as a user's change does.</summary>
    public class Control<T> : Behaviour
    {
        T current;
        public Events.UnityEvent<T> onValueChanged = new Events.UnityEvent<T>();

        protected void Set(T newValue)
        {
            if (Equals(current, newValue)) return;
            current = newValue;
            onValueChanged.Invoke(newValue);
        }

        protected T Get() => current;
    }

    public class Slider : Control<float>
    {
        public float minValue = 0, maxValue = 1;
        public float value { get => Get(); set => Set(Mathf.Clamp(value, minValue, maxValue)); }
    }

    public class Toggle : Control<bool>
    {
        public bool isOn { get => Get(); set => Set(value); }
    }

    public class Dropdown : Control<int>
    {
        /// <summary>
        /// No clamping here, unlike Unity's Dropdown, which clamps the value to the range of its
        /// options.
        /// </summary>
        public int value { get => Get(); set => Set(value); }
    }

    public class CanvasGroup : Component
    {
        public float alpha = 1;
    }
}

namespace UnityEngine.Events
{
    public class UnityEvent<T>
    {
        readonly System.Collections.Generic.List<System.Action<T>> listeners = new System.Collections.Generic.List<System.Action<T>>();
        public void AddListener(System.Action<T> call) => listeners.Add(call);
        public void Invoke(T arg)
        {
            foreach (var call in listeners.ToArray()) call(arg);
        }
    }
}
