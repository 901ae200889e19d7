// Stands in for Unity Standard Assets' UnityStandardAssets.Utility.ParticleSystemDestroyer.
using UnityEngine;

namespace UnityStandardAssets.Utility
{
    public class ParticleSystemDestroyer : MonoBehaviour
    {
        // Stops the effect early: no particle is simulated, so none is left alive and the object goes at once.
        public void Stop()
        {
            Destroy(gameObject);
        }
    }
}
