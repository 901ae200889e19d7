// Stands in for the decal asset's LlockhamIndustries.Decals.ProjectionRenderer (draws nothing; its enums are in src).
using UnityEngine;

namespace LlockhamIndustries.Decals
{
    public class ProjectionRenderer : MonoBehaviour
    {
        // Removes the projection, and so the object that carries it.
        public void Destroy()
        {
            Object.Destroy(gameObject);
        }
    }
}
