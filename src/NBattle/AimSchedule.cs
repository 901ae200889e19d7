/*
 * Holds serializable aim settings: time, field of view, and a target offset 0.62 right, 0.75
 * forward.
 */
using UnityEngine;

namespace NBattle
{
    [System.Serializable]
    public class AimSchedule 
    {
        public float AimTime = 0.15f;
        public float AimFieldOfView = 40f;
        //目标偏移
        public Vector3 AimOffsetPos = Vector3.right * 0.62f + Vector3.forward * 0.75f;
    }
}
