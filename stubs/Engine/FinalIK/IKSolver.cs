// Stands in for Final IK's solvers (RootMotion.FinalIK): an update calls the pre/post hooks and moves no bone.
using UnityEngine;

namespace RootMotion.FinalIK
{
    [System.Serializable]
    public abstract class IKSolver
    {
        public delegate void UpdateDelegate();

        public Vector3 IKPosition;
        [System.NonSerialized] public UpdateDelegate OnPreUpdate;
        [System.NonSerialized] public UpdateDelegate OnPostUpdate;

        public void Update()
        {
            if (OnPreUpdate != null) OnPreUpdate();
            OnUpdate();
            if (OnPostUpdate != null) OnPostUpdate();
        }

        protected virtual void OnUpdate() { }
    }

    [System.Serializable]
    public class IKSolverAim : IKSolver
    {
        public Transform transform;
        public Vector3 axis = Vector3.forward;
    }

    [System.Serializable]
    public class IKSolverFullBodyBiped : IKSolver
    {
        // One per FullBodyBipedEffector value, in its order.
        public IKEffector[] effectors = new IKEffector[9];

        public IKSolverFullBodyBiped()
        {
            for (int i = 0; i < effectors.Length; i++) effectors[i] = new IKEffector();
        }

        public IKEffector leftHandEffector { get { return effectors[(int)FullBodyBipedEffector.LeftHand]; } }
        public IKEffector rightHandEffector { get { return effectors[(int)FullBodyBipedEffector.RightHand]; } }

        public IKEffector GetEffector(FullBodyBipedEffector effector)
        {
            return effectors[(int)effector];
        }

        // Position offsets are additive for one solve only, then start again from zero.
        protected override void OnUpdate()
        {
            foreach (IKEffector e in effectors) e.positionOffset = Vector3.zero;
        }
    }

    [System.Serializable]
    public class IKEffector
    {
        public Transform bone;
        public Vector3 positionOffset;
    }

    public enum FullBodyBipedEffector
    {
        Body,
        LeftShoulder,
        RightShoulder,
        LeftThigh,
        RightThigh,
        LeftHand,
        RightHand,
        LeftFoot,
        RightFoot
    }
}
