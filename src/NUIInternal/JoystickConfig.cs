/*
 * Scriptable asset holding joystick tuning: DPI scaling multiplies by the reference DPI over the
 * screen DPI read in Awake, and the speed modifiers reshape each axis through its own curve. With
 * enabled false, every method returns its input unchanged.
 */
using UnityEngine;

namespace NUIInternal
{
    [CreateAssetMenu(menuName = "FinalAlive/Config/JoystickConfig")]
    public class JoystickConfig : ScriptableObject
    {
        [SerializeField] private AnimationCurve speedModifierXCurve;
        [SerializeField] private AnimationCurve speedModifierYCurve;

        public bool enabled = true;
        [SerializeField] private float defaultDpi = 120;
        private float screenDpi;

        void Awake()
        {
            screenDpi = Screen.dpi;
            // Screen.dpi reports 0 when unknown, and 120 replaces it so the division stays finite.
            if (screenDpi == 0)
            {
                screenDpi = 120;
            }

            Debug.LogFormat("Screen DPI: {0}", screenDpi);
        }

        public float DpiScale(float value)
        {
            if (!enabled)
            {
                return value;
            }
            // With defaultDpi 120 and a 240 DPI screen, 100 scales to 50.
            return value * (defaultDpi / screenDpi);
        }

        public Vector2 DpiScale(Vector2 value)
        {
            if (!enabled)
            {
                return value;
            }
            return value * (defaultDpi / screenDpi);
        }

        public Vector2 ApplySpeedModifier(Vector2 speed)
        {
            if (!enabled)
            {
                return speed;
            }
            // Each curve is sampled at the absolute axis speed and used as a multiplier, which
            // keeps the input's sign.
            return new Vector2(
                speed.x * speedModifierXCurve.Evaluate(Mathf.Abs(speed.x)),
                speed.y * speedModifierYCurve.Evaluate(Mathf.Abs(speed.y))
            );
        }

        public Vector2 ApplySpeedModifier(Vector2 distance, float deltaTime)
        {
            if (!enabled)
            {
                return distance;
            }
            // Turns a per-frame distance into a speed, modifies it, and scales it back by
            // deltaTime.
            var speed = distance / deltaTime;
            var modifiedSpeed = ApplySpeedModifier(speed);
            return deltaTime * modifiedSpeed;
        }
    }
}
