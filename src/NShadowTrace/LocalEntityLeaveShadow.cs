/*
 * Runs a Shadow in local mode and sends each packet its CheckUpload returns through MsgSync; a
 * null result means nothing changed enough to send.
 */
using UnityEngine;

namespace NShadowTrace
{
    public class LocalEntityLeaveShadow
    {
        public LocalEntityLeaveShadow(IEntity entity)
        {
            m_Shadow = new Shadow();
            m_Shadow.Init(entity, false);
        }
        public void CheckUpload(float deltaTime)
        {
            NetShadowData shadowData = m_Shadow.CheckUpload(deltaTime);
            if (shadowData != null)
            {
                NNetLogic.MsgSync.SendNetShadowData(shadowData);
            }
        }

        Shadow m_Shadow;
    }
}
