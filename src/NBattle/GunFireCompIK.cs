/*
 * Adds procedural weapon recoil to a Final IK character by offsetting FBBIK effectors and rotating
 * the firing hand over the span of a weight curve, and drives a camera shake through callbacks.
 * Init hooks OnModifyOffset into the FBBIK pre-update, and the first pre-update during a recoil
 * also hooks AfterFBBIK and AfterAimIK into the post-updates. Fire rolls a random magnitude and
 * rotation, restarts each RecoilOffset and stamps the end times. While a recoil runs,
 * OnModifyOffset evaluates the curve, pushes the offsets, works out the hand rotation and shifts
 * the secondary hand effector so the grip holds. AfterFBBIK then writes the hand rotations over
 * the solved pose.
 */
using UnityEngine;
using System;
using RootMotion;
using RootMotion.FinalIK;

namespace NBattle
{
    /// <summary>
    /// Weapon recoil in Final IK adapted from the old Mecanim IK.
    /// </summary>
    [Serializable]
    public class GunFireCompIK
    {
        [Tooltip("The master weight")]
        [Range(0f, 1f)]
        public float Weight = 1f;

        [Tooltip("Check for 2-handed weapons.")]
        public bool TwoHanded = true;

        [Tooltip("Set this true if you are using IKExecutionOrder.cs or a custom script to force AimIK solve after FBBIK.")]
        public bool AimIKSolvedLast = false;

        // Which hand is holding the weapon?
        [Tooltip("Which hand is holding the weapon?")]
        public eHandedness Handedness = eHandedness.Right;

        [Tooltip("Weight curve for the recoil offsets. Recoil procedure is as long as this curve.")]
        public AnimationCurve RecoilWeight = new AnimationCurve(new Keyframe[] {
            new Keyframe(0f, 0f),
            new Keyframe(0.06467847f, 0.1422433f),
            new Keyframe(0.25f, 0f)
        });

        /// <summary>
        /// Shapes the camera shake. Its last key time sets the shake duration, and the curve itself
        /// is handed to onCameraCall rather than evaluated here.
        /// </summary>
        public AnimationCurve CameraSnakeWeight = new AnimationCurve(new Keyframe[] {
            new Keyframe(0f, 0f),
            new Keyframe(0.125f, 1f),
            new Keyframe(0.25f, 0f)
        });
        [Tooltip("How much is the magnitude randomized each time Recoil is called?")]
        public float MagnitudeRandom = 0.1f;

        // How much is the rotation randomized each time Recoil is called?
        [Tooltip("How much is the rotation randomized each time Recoil is called?")]
        public Vector3 RotationRandom;

        // Rotating the primary hand bone for the recoil (in local space).
        [Tooltip("Rotating the primary hand bone for the recoil (in local space).")]
        public Vector3 HandRotationOffset;

        // Time of blending in another recoil when doing automatic fire.
        [Tooltip("Time of blending in another recoil when doing automatic fire.")]
        public float BlendTime;

        // FBBIK effector position offsets for the recoil (in aiming direction space).
        [Space(10)]
        [Tooltip("FBBIK effector position offsets for the recoil (in aiming direction space).")]
        public RecoilOffset[] Offsets;

        /// <summary>
        /// Hand recoil rotation for the current frame, eased from identity by w. It is reset to
        /// identity once the recoil ends, and it is also used to counter-rotate the AimIK axis.
        /// </summary>
        [HideInInspector]
        public Quaternion RotationOffset = Quaternion.identity;

        private FullBodyBipedIK mFullBodyBipedIK;
        private AimIK mAimIK;
        /// <summary>
        /// Computed in the pre-update and written to the hand bones in AfterFBBIK, after the solver
        /// has run.
        /// </summary>
        private Quaternion mHandRotation, mSecondaryHandRelativeRotation, mRandomRotation;
        
        private bool initiated = false;

        private float mRecoilLength = 1f;
        private float mSnakeLength = 1f;
        /// <summary>
        /// w is the smoothed recoil weight carried across frames. mBlendWeight ramps from 0 to 1
        /// over BlendTime when a shot is fired mid-recoil.
        /// </summary>
        private float mBlendWeight = 0f, w = 0f;
        /// <summary>
        /// Magnitude scale for the current shot, including its random part.
        /// </summary>
        private float nMagnitudeMlp = 1f;
        /// <summary>
        /// The starting value of -1 keeps both recoil and shake inactive before the first Fire.
        /// </summary>
        private float mRecoilEndTime = -1, mSnakeEndTime = -1;

        private bool mHandRotationsSet;
        private Vector3 mAimIKAxis;

        /// <summary>
        /// 开火结束.
        /// </summary>
        public bool IsFinished
        {
            get
            {
                // True before any Fire, because the end time starts at -1.
                return Time.time > mRecoilEndTime;
            }
        }

        private float DeltaTime
        { 
            get
            {
                // Time since the last processed recoil frame. mLastTime is only updated by Init
                // and at the end of an active recoil pre-update.
                return Time.time - mLastTime; 
            }
        }

        /// <summary>
        /// 所有开火执行完毕的时间.
        /// </summary>
        public float WeaponRecoilLength
        {
            get
            {
                // 1 until Fire first runs, then the time of the last RecoilWeight key.
                return mRecoilLength;
            }
        }

        public void Init(SceneObjectCharacter owner)
        {
            // On failure nothing is subscribed, so later Fire calls set timers but apply no
            // recoil.
            if(owner == null || owner.IKComp.FullBodyBipedIK == null || owner.IKComp.AimIK == null)
            {
                Debug.LogError("枪械开火IK初始化失败!");
                return;
            }

            mFullBodyBipedIK = owner.IKComp.FullBodyBipedIK;
            mAimIK = owner.IKComp.AimIK;
            mFullBodyBipedIK.solver.OnPreUpdate += OnModifyOffset;
            mLastTime = Time.time;
        }

        private Quaternion mPrimaryHandRotation = Quaternion.identity;

        /// <summary>
        /// Use this method to set the hand rotations in execution order with the gun recoil, for more custom hands tweaking.
        /// </summary>
        public void SetHandRotations(Quaternion leftHandRotation, Quaternion rightHandRotation)
        {
            if (Handedness == eHandedness.Left) mPrimaryHandRotation = leftHandRotation;
            else mPrimaryHandRotation = rightHandRotation;
            // The flag is cleared after each recoil pre-update. The rotations must therefore be
            // set again before every solve, or the bone's current rotation is used.
            mHandRotationsSet = true;
        }

        // The the gun circularly in the aiming direction.
        public void Fire(float magnitude)
        {
            // Example: with magnitude 1, MagnitudeRandom 0.1 and a random value of 0.5, n is 0.05
            // and the multiplier is 1.05.
            float n = magnitude * UnityEngine.Random.value * MagnitudeRandom;
            nMagnitudeMlp = magnitude + n;

            // One random factor scales all three axes, so the random rotation keeps the direction
            // of RotationRandom.
            mRandomRotation = Quaternion.Euler(RotationRandom * UnityEngine.Random.value);

            foreach (var offset in Offsets)
            {
                offset.Start();
            }

            // Firing during an active recoil restarts the blend at 0, so w eases toward the new
            // curve instead of jumping.
            if (Time.time < mRecoilEndTime) mBlendWeight = 0f;
            else mBlendWeight = 1f;
            
            Keyframe[] array2 = this.RecoilWeight.keys;
            // RecoilWeight and CameraSnakeWeight each need at least one key, because the last
            // key's time is read as the duration.
            this.mRecoilLength = array2[array2.Length - 1].time;

            Keyframe[] array3 = this.CameraSnakeWeight.keys;
            this.mSnakeLength = array3[array3.Length - 1].time;

            mRecoilEndTime = Time.time + mRecoilLength;
            mSnakeEndTime = Time.time + mSnakeLength;
            // Clearing the flag lets AfterFBBIK raise onCameraCallStart for this shot.
            mAccTime = 0f;
            mCameraStarted = false;
        }

        // FBBIK callback, modify effector positions and increase them with the recoil offset
        protected void OnModifyOffset()
        {
            // Skips a repeated pre-update at the same Time.time after a recoil frame was already
            // processed.
            if (DeltaTime <= 0f) return;
            
            // The axis is captured before any change, so AfterAimIK can restore it.
            if (mAimIK != null) mAimIKAxis = mAimIK.solver.axis;

            if (Time.time >= mRecoilEndTime)
            {
                RotationOffset = Quaternion.identity;
                return;
            }

            // The post-update callbacks are subscribed only on the first active recoil frame. The
            // initiated flag prevents a second subscription.
            if (!initiated && mFullBodyBipedIK != null)
            {
                initiated = true;
                mFullBodyBipedIK.solver.OnPostUpdate += AfterFBBIK;
                if (mAimIK != null) mAimIK.solver.OnPostUpdate += AfterAimIK;
            }

            BlendTime = Mathf.Max(BlendTime, 0f);
            
            if (BlendTime > 0f)
            {
                // Example: with BlendTime 0.1 and deltaTime 0.02, the weight rises by 0.2 per
                // frame and is full after 5 frames.
                mBlendWeight = Mathf.Min(mBlendWeight + Time.deltaTime * (1f / BlendTime), 1f);
            }
            else
            {
                mBlendWeight = 1f;
            }

            // The argument is the time elapsed since Fire. Example: length 0.25 with 0.15 s left
            // gives Evaluate(0.1), which is then scaled by nMagnitudeMlp.
            float f = RecoilWeight.Evaluate(mRecoilLength - (mRecoilEndTime - Time.time)) * nMagnitudeMlp;
            w = Mathf.Lerp(w, f, mBlendWeight);

            // Will use eitherh the FBBIK root's rotation or the root bone's rotation 
            // as the rotation space for the recoil offsets.
            Quaternion forward = mAimIK != null && !AimIKSolvedLast ? Quaternion.LookRotation(mAimIK.solver.IKPosition - mAimIK.solver.transform.position, mFullBodyBipedIK.references.root.up) : mFullBodyBipedIK.references.root.rotation;

            // Randomize the aiming direction.
            forward = mRandomRotation * forward;

            // Apply effector offsets.
            foreach (var offset in Offsets)
            {
                offset.Apply(mFullBodyBipedIK.solver, forward, w, mRecoilLength, mRecoilEndTime - Time.time);
            }

            // Without SetHandRotations this frame, the bone's current rotation is used.
            if (!mHandRotationsSet) mPrimaryHandRotation = primaryHand.rotation;
            mHandRotationsSet = false;

            // Modifying the rotation of the primary hand as the recoild.
            RotationOffset = Quaternion.Lerp(Quaternion.identity, Quaternion.Euler(mRandomRotation * mPrimaryHandRotation * HandRotationOffset), w);
            // The target hand rotation is applied later in AfterFBBIK.
            mHandRotation = RotationOffset * mPrimaryHandRotation;

            // Modifying the secondary effector position so the weapon does not detach from it.
            if (TwoHanded)
            {
                // v is the secondary hand's position in the primary hand's local space. It is
                // rotated by the new hand rotation around the primary hand's offset position.
                Vector3 v = Quaternion.Inverse(primaryHand.rotation) * (secondaryHand.position - primaryHand.position);
                mSecondaryHandRelativeRotation = Quaternion.Inverse(primaryHand.rotation) * secondaryHand.rotation;
                Vector3 position = primaryHand.position + primaryHandEffector.positionOffset;
                Vector3 target = position + mHandRotation * v;

                // This shifts the secondary effector's offset so that bone position plus offset
                // lands exactly on the target.
                secondaryHandEffector.positionOffset += target - (secondaryHand.position + secondaryHandEffector.positionOffset);
            }

            // If aim solved before LateUpdate turn it upside down to make sure it does not mess with the aiming direction.
            if (mAimIK != null && AimIKSolvedLast)
            {
                // Counter-rotates the aim axis by the hand recoil. AfterAimIK puts back the
                // captured axis.
                mAimIK.solver.axis = Quaternion.Inverse(mFullBodyBipedIK.references.root.rotation) * Quaternion.Inverse(RotationOffset) * mAimIKAxis;
            }

            mLastTime = Time.time;
        }

        // Modify the hand rotations after FBBIK solve
        void AfterFBBIK()
        {
            // The extra deltaTime allows one more frame after the shake ends, so the clamped final
            // time reaches mSnakeLength and the end callback can fire.
            if (Time.time < mSnakeEndTime + Time.deltaTime)
            {
                if (!mCameraStarted)
                {
                    mCameraStarted = true;
                    if (onCameraCallStart != null)
                        onCameraCallStart();
                }

                // Elapsed shake time. Example: fired at 10.0 with length 0.25, the end is 10.25;
                // at 10.1 this gives 0.1.
                mAccTime = (Time.time + mSnakeLength - mSnakeEndTime);
                mAccTime = Mathf.Clamp(mAccTime, 0, mSnakeLength);
                if (onCameraCall != null)
                    onCameraCall(mAccTime, CameraSnakeWeight);

                if (mAccTime >= mSnakeLength && onCameraCallEnd != null)
                    onCameraCallEnd();
            }

            // Hand rotations are overwritten only while the recoil is active.
            if (Time.time >= mRecoilEndTime) return;

            primaryHand.rotation = mHandRotation;
            // Keeps the secondary hand's rotation relative to the primary hand as it was before
            // the recoil rotation.
            if (TwoHanded) secondaryHand.rotation = primaryHand.rotation * mSecondaryHandRelativeRotation;
        }

        // Reset the aimIK axis after aiming if necessary
        void AfterAimIK()
        {
            if (AimIKSolvedLast)
            {
                mAimIK.solver.axis = mAimIKAxis;
            }
        }

        /// <summary>
        /// Maps handedness to effectors, so the primary hand is the one on the Handedness side and
        /// the secondary hand is the other.
        /// </summary>
        private IKEffector primaryHandEffector
        {
            get 
            {
                if (Handedness == eHandedness.Right)
                {
                    return mFullBodyBipedIK.solver.rightHandEffector;
                }
                return mFullBodyBipedIK.solver.leftHandEffector;
            }
        }

        private IKEffector secondaryHandEffector
        {
            get
            {
                if (Handedness == eHandedness.Right)
                {
                    return mFullBodyBipedIK.solver.leftHandEffector;
                }
                return mFullBodyBipedIK.solver.rightHandEffector;
            }
        }

        private Transform primaryHand
        {
            get
            {
                return this.primaryHandEffector.bone;
            }
        }
        private Transform secondaryHand
        {
            get { return this.secondaryHandEffector.bone; }
        }


        /// <summary>
        /// Remove all delegates and coroutines on destroy.
        /// </summary>
		public void OnDestroy()
        {
            // This class has no MonoBehaviour base, so Unity does not call this method itself; the
            // owner has to.
            if (mFullBodyBipedIK != null)
            {
                mFullBodyBipedIK.solver.OnPreUpdate -= OnModifyOffset;
            }
            if (mFullBodyBipedIK != null && initiated)
            {
                initiated = false;
                mFullBodyBipedIK.solver.OnPostUpdate -= AfterFBBIK;
                if (mAimIK != null) mAimIK.solver.OnPostUpdate -= AfterAimIK;
            }
        }

        /// <summary>
        /// Receives the elapsed shake time and the curve, and is expected to evaluate the shake
        /// itself.
        /// </summary>
        public Action<float,AnimationCurve> onCameraCall;
        public Action onCameraCallStart;
        public Action onCameraCallEnd;

        protected float mLastTime = 0f;

        private float mAccTime = 0;

        private bool mCameraStarted = false;

        [Serializable]
        public enum eHandedness : int
        {
            Right = 0,
            Left = 1,
        }
    }
}
