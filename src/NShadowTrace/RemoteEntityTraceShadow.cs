/*
 * Runs a Shadow in remote mode. Received packets update its target state, and each Update steers
 * the entity using the battle clock from BattleWorldEngine.
 */
using UnityEngine;
using NBattle;
namespace NShadowTrace
{
    public class RemoteEntityTraceShadow
    {
        public RemoteEntityTraceShadow( IEntity entity)
        {
            m_Shadow = new Shadow();
            m_Shadow.Init(entity, true);
        }

        public void Update()
        {
            m_Shadow.Update(BattleWorldEngine.TimeSinceLastOnTime);
        }
        public void OnNetShadowData(NetShadowData data)
        {
            m_Shadow.OnNetShadowData(data);
        }

        Shadow m_Shadow;
    }
}
