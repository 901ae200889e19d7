// Stands in for Final IK's RootMotion.FinalIK IK components (FullBodyBipedIK, AimIK): they hold their values and solve nothing.
using UnityEngine;

namespace RootMotion.FinalIK
{
    public abstract class IK : MonoBehaviour
    {
        protected abstract IKSolver GetIKSolver();

        // Runs the solver's update each frame after animation, so the hooks the code adds are called.
        private void LateUpdate()
        {
            GetIKSolver().Update();
        }
    }

    public class FullBodyBipedIK : IK
    {
        public BipedReferences references = new BipedReferences();
        public IKSolverFullBodyBiped solver = new IKSolverFullBodyBiped();

        protected override IKSolver GetIKSolver() { return solver; }
    }

    public class AimIK : IK
    {
        public IKSolverAim solver = new IKSolverAim();

        protected override IKSolver GetIKSolver() { return solver; }
    }
}
