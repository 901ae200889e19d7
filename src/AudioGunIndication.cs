/*
 * Keeps an on-screen marker pointing toward the source of a gunshot sound. OnStart fetches the
 * pooled loader for the AudioGun type. Play, and then every OnUpdate while the loader is visible,
 * turns the source's angle into a horizontal position at a fixed height of 50.
 */
using UnityEngine;

public class AudioGunIndication : IndicationBase
{
    float timer = 0;

    public override void OnStart()
    {
        base.OnStart();
        injuryType = IndicationType.AudioGun;
        m_gLoader = InjuryIndication._Instance.poolInst.GetgLoader(injuryType);
    }

    public override void Play(Transform targetTrans, System.Action doPlayerAfter = null)
    {
        base.Play(targetTrans);
        if (m_gLoader != null)
        {
            // The angle is clamped to [-106, 87] and mapped as x = 264 + 2.5 × angle, so x runs
            // from -1 to 481.5. An angle of 10 gives 289, and 120 clamps to 87, giving 481.5.
            float angle = IndicationTools.ComputeAudioAngle(targetTrans.position);
            if (angle > 87 || angle < -106)
            {
                m_gLoader.position = new Vector3(264f + 2.5f * (angle > 0 ? 87 : -106), 50f, 0f);
            }
            else
            {
                m_gLoader.position = new Vector3(264f + 2.5f * angle, 50f, 0f);
            }
        }
    }

    public override void OnUpdate()
    {
        if (m_gLoader.visible)
        {
            float angle = IndicationTools.ComputeAudioAngle(targetTrans.position);
            if (angle > 87 || angle < -106)
            {
                m_gLoader.position = new Vector3(264f + 2.5f * (angle > 0 ? 87 : -106), 50f, 0f);
            }
            else
            {
                m_gLoader.position = new Vector3(264f + 2.5f * angle, 50f, 0f);
            }
        }
    }

    public override void Stop(System.Action doPlayerAfter = null)
    {
        base.Stop(doPlayerAfter);
    }
}
