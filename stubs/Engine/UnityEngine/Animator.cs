// Stands in for Unity's animation types (Animator, its state and clip info, controllers, AnimationCurve): they keep their values and play nothing.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum AnimatorControllerParameterType { Float = 1, Int = 3, Bool = 4, Trigger = 9 }

    public class AnimatorControllerParameter
    {
        public string name { get; set; }
        public AnimatorControllerParameterType type { get; set; }
        public float defaultFloat { get; set; }
        public int defaultInt { get; set; }
        public bool defaultBool { get; set; }
    }

    public class RuntimeAnimatorController : Object
    {
        public string[] layerNames { get; set; } = { "Base Layer" };
        public AnimatorControllerParameter[] parameters { get; set; } = new AnimatorControllerParameter[0];
    }

    public class AnimationClip : Object { }

    public struct AnimatorClipInfo
    {
        public AnimationClip clip { get; set; }
    }

    public struct AnimatorStateInfo
    {
        string m_Name;

        public float normalizedTime { get; }
        public bool IsName(string name) { return m_Name != null && (m_Name == name || m_Name.EndsWith("." + name)); }
    }

    public class Animator : Behaviour
    {
        // A parameter exists once the controller declares it or code first sets it.
        readonly Dictionary<string, AnimatorControllerParameter> m_Params = new Dictionary<string, AnimatorControllerParameter>();
        readonly List<string> m_ParamOrder = new List<string>();
        readonly Dictionary<string, object> m_Values = new Dictionary<string, object>();
        readonly Dictionary<int, float> m_LayerWeights = new Dictionary<int, float>();
        RuntimeAnimatorController m_Controller;
        int m_LayerCount = 1;

        public RuntimeAnimatorController runtimeAnimatorController
        {
            get { return m_Controller; }
            set
            {
                m_Controller = value;
                if (value == null) return;
                m_LayerCount = System.Math.Max(m_LayerCount, value.layerNames.Length);
                foreach (AnimatorControllerParameter p in value.parameters)
                {
                    Declare(p.name, p.type);
                    m_Values[p.name] = p.type == AnimatorControllerParameterType.Float ? p.defaultFloat
                        : p.type == AnimatorControllerParameterType.Int ? p.defaultInt : (object)p.defaultBool;
                }
            }
        }

        public int parameterCount { get { return m_ParamOrder.Count; } }
        public AnimatorControllerParameter[] parameters
        {
            get { return m_ParamOrder.ConvertAll(n => m_Params[n]).ToArray(); }
        }
        public int layerCount { get { return m_LayerCount; } }

        void Declare(string name, AnimatorControllerParameterType type)
        {
            if (m_Params.ContainsKey(name)) return;
            m_Params[name] = new AnimatorControllerParameter { name = name, type = type };
            m_ParamOrder.Add(name);
        }

        void Set(string name, AnimatorControllerParameterType type, object value) { Declare(name, type); m_Values[name] = value; }
        T Get<T>(string name) { return m_Values.TryGetValue(name, out object v) && v is T t ? t : default(T); }

        public void SetBool(string name, bool value) { Set(name, AnimatorControllerParameterType.Bool, value); }
        public bool GetBool(string name) { return Get<bool>(name); }
        public void SetFloat(string name, float value) { Set(name, AnimatorControllerParameterType.Float, value); }
        public float GetFloat(string name) { return Get<float>(name); }
        public void SetInteger(string name, int value) { Set(name, AnimatorControllerParameterType.Int, value); }
        public void SetTrigger(string name) { Set(name, AnimatorControllerParameterType.Trigger, true); }
        public void ResetTrigger(string name) { Set(name, AnimatorControllerParameterType.Trigger, false); }

        public string GetLayerName(int layerIndex)
        {
            string[] names = m_Controller?.layerNames;
            return names != null && layerIndex >= 0 && layerIndex < names.Length ? names[layerIndex] : "Layer " + layerIndex;
        }
        public float GetLayerWeight(int layerIndex)
        {
            return m_LayerWeights.TryGetValue(layerIndex, out float w) ? w : layerIndex == 0 ? 1f : 0f;
        }
        public void SetLayerWeight(int layerIndex, float weight)
        {
            m_LayerWeights[layerIndex] = weight;
            m_LayerCount = System.Math.Max(m_LayerCount, layerIndex + 1);
        }

        // Nothing plays: there are no clips.
        public void Play(string stateName) { }
        public void Play(string stateName, int layer) { }

        public int GetCurrentAnimatorClipInfoCount(int layerIndex) { return 0; }
        public AnimatorClipInfo[] GetCurrentAnimatorClipInfo(int layerIndex) { return new AnimatorClipInfo[0]; }
        public AnimatorClipInfo[] GetNextAnimatorClipInfo(int layerIndex) { return new AnimatorClipInfo[0]; }
    }

    public struct Keyframe
    {
        public Keyframe(float time, float value) : this(time, value, 0f, 0f) { }
        public Keyframe(float time, float value, float inTangent, float outTangent)
        {
            this.time = time;
            this.value = value;
            this.inTangent = inTangent;
            this.outTangent = outTangent;
        }

        [field: SerializeField] public float time { get; set; }
        [field: SerializeField] public float value { get; set; }
        [field: SerializeField] public float inTangent { get; set; }
        [field: SerializeField] public float outTangent { get; set; }
    }

    public class AnimationCurve
    {
        [SerializeField] Keyframe[] m_Keys;

        public AnimationCurve(params Keyframe[] keys) { this.keys = keys; }

        public Keyframe[] keys
        {
            get { return (Keyframe[])m_Keys.Clone(); }
            set
            {
                m_Keys = (Keyframe[])(value ?? new Keyframe[0]).Clone();
                System.Array.Sort(m_Keys, (a, b) => a.time.CompareTo(b.time));
            }
        }

        // Cubic Hermite between the surrounding keys, clamped to the first and last key outside them.
        public float Evaluate(float time)
        {
            if (m_Keys.Length == 0) return 0f;
            if (time <= m_Keys[0].time) return m_Keys[0].value;
            Keyframe last = m_Keys[m_Keys.Length - 1];
            if (time >= last.time) return last.value;
            int i = 1;
            while (m_Keys[i].time < time) i++;
            Keyframe k0 = m_Keys[i - 1], k1 = m_Keys[i];
            float dt = k1.time - k0.time;
            if (dt <= 0f) return k1.value;
            float t = (time - k0.time) / dt, t2 = t * t, t3 = t2 * t;
            return (2f * t3 - 3f * t2 + 1f) * k0.value + (t3 - 2f * t2 + t) * k0.outTangent * dt
                + (-2f * t3 + 3f * t2) * k1.value + (t3 - t2) * k1.inTangent * dt;
        }
    }
}
