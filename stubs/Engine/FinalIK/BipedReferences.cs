// Stands in for Final IK's RootMotion.BipedReferences (the character's bone references).
using UnityEngine;

namespace RootMotion
{
    [System.Serializable]
    public class BipedReferences
    {
        public Transform root;
    }
}
