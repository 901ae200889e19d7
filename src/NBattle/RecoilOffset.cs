using UnityEngine;
using System;
using RootMotion;
using RootMotion.FinalIK;

namespace NBattle
{
    /// <summary>
    /// Stores position offset and effector linking data for each recoil offset.
    /// Linked from the RecoilIK component.
    /// </summary>
    [Serializable]
    public class RecoilOffset
    {
        // Offset vector for the associated effector when doing recoil.
        [Tooltip("Offset vector for the associated effector when doing recoil.")]
        public Vector3 Offset;

        // When firing before the last recoil has faded, how much of the current recoil offset will be maintained?
        [Tooltip("When firing before the last recoil has faded, how much of the current recoil offset will be maintained?")]
        [Range(0f, 1f)]
        public float Additivity = 1f;

        // Max additive recoil for automatic fire.
        [Tooltip("Max additive recoil for automatic fire.")]
        public float MaxAdditiveOffsetMag = 0.2f;

        // Linking this recoil offset to FBBIK effectors.
        [Tooltip("Linking this recoil offset to FBBIK effectors.")]
        public EffectorLink[] EffectorLinks;

        /// <summary>
        /// Start this instance.
        /// </summary>
        public void Start()
        {
            // With no additivity, the carried-over offset from earlier shots is left as it is.
            if (Additivity <= 0f) return;
            // For example, a last offset of length 0.5 with Additivity 1 and a max of 0.2 carries
            // over 0.2.
            mAdditiveOffset = Vector3.ClampMagnitude(mLastOffset * Additivity, MaxAdditiveOffsetMag);
        }

        /// <summary>
        /// Apply the specified rotation, masterWeight, length and timeLeft.
        /// </summary>
        /// <param name="rotation">Rotation.</param>
        /// <param name="masterWeight">Master weight.</param>
        /// <param name="length">Length.</param>
        /// <param name="timeLeft">Time left.</param>
        public void Apply(IKSolverFullBodyBiped solver, Quaternion rotation, float masterWeight, float length, float timeLeft)
        {
            // Transitioning additive offset away
            mAdditiveOffset = Vector3.Lerp(Vector3.zero, mAdditiveOffset, timeLeft / length);

            // Both parts are turned into aiming space. The result is kept so that the next Start
            // can carry it over. The additive part was scaled by timeLeft/length on every call, so
            // it shrinks faster than linearly.
            mLastOffset = rotation * (this.Offset * masterWeight) + rotation * mAdditiveOffset;
            if (onApply != null) onApply(mLastOffset);

            foreach (var link in EffectorLinks)
            {
                // Adds rather than sets, so several offsets and links sum on the same effector.
                solver.GetEffector(link.Effector).positionOffset += mLastOffset * link.Weight;
            }
        }

        private Vector3 mAdditiveOffset, mLastOffset;

        /// <summary>
        /// Gets the world-space offset before the per-link weights are applied.
        /// </summary>
        public Action<Vector3> onApply;

        /// <summary>
        /// Stores effector reference and a weight for the recoil effector linking.
        /// </summary>
        [Serializable]
        public class EffectorLink
        {
            // Type of the FBBIK effector to use
            [Tooltip("Type of the FBBIK effector to use")]
            public FullBodyBipedEffector Effector;

            // Weight of using this effector
            [Tooltip("Weight of using this effector")]
            public float Weight;
        }
    }
}
