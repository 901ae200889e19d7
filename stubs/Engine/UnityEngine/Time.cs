// Stands in for Unity's UnityEngine.Time: the frame clock that EngineHost.RunFrame advances (simulated time, not the wall clock).
namespace UnityEngine
{
    public static class Time
    {
        static float s_Time, s_DeltaTime, s_UnscaledDeltaTime, s_FixedTime;
        static bool s_InFixedStep;

        public static float timeScale { get; set; } = 1f;
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static int frameCount { get; private set; }
        public static float time { get { return s_InFixedStep ? s_FixedTime : s_Time; } }
        public static float deltaTime { get { return s_InFixedStep ? fixedDeltaTime : s_DeltaTime; } }
        public static float unscaledDeltaTime { get { return s_UnscaledDeltaTime; } }

        internal static void Advance(float dt)
        {
            frameCount++;
            s_UnscaledDeltaTime = dt;
            s_DeltaTime = dt * timeScale;
            s_Time += s_DeltaTime;
        }

        // True while another fixed step fits in the time elapsed; Time.time and deltaTime then give the fixed step's values.
        internal static bool NextFixedStep()
        {
            s_InFixedStep = fixedDeltaTime > 0f && s_FixedTime + fixedDeltaTime <= s_Time + 1e-5f;
            if (s_InFixedStep) s_FixedTime += fixedDeltaTime;
            return s_InFixedStep;
        }

        internal static void Reset()
        {
            s_Time = s_DeltaTime = s_UnscaledDeltaTime = s_FixedTime = 0f;
            frameCount = 0;
            timeScale = 1f;
            fixedDeltaTime = 0.02f;
        }
    }
}
