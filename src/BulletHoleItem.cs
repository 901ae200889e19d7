/*
 * Sizes a decal projector each time it is enabled, with z holding the projection depth, and
 * destroys its ProjectionRenderer through a scene timer after lifeTime seconds.
 */
using UnityEngine;
using LlockhamIndustries.Decals;

public class BulletHoleItem : MonoBehaviour {

    float CheckTriggerDistance = 1f;

    [SerializeField]
    float Scale = 0.05f;
    [SerializeField]
    float lifeTime = 5f;

    void OnEnable () 
    {
        transform.localScale = new Vector3(Scale, Scale, CheckTriggerDistance);

        NFramework.TimeManager.AddTimer(NFramework.ELifeScope.Scene, true, lifeTime, 1, () =>
        {
            transform.GetComponent<ProjectionRenderer>().Destroy();
        });
        
    }
    
}
