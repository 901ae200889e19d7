/*
 * Places the footstep cue loader along a horizontal strip according to the angle from the camera
 * to the sounding character. The x position is 264 plus 2.5 times the angle, with the angle
 * clamped to the range -106 to 87, and y is fixed at 50. For example, 40 degrees gives x 364, 120
 * degrees is clamped to 87 and gives 481.5, and -200 degrees is clamped to -106 and gives -1.
 */
using UnityEngine;
using FairyGUI;

public class AudioStepIndication : IndicationBase
{
    public override void OnStart()
    {
        base.OnStart();
        injuryType = IndicationType.AudioStep;
        m_gLoader = InjuryIndication._Instance.poolInst.GetgLoader(injuryType);
    }

    public override void Play(Transform targetTrans,System.Action doPlayerAfter = null)
    {
        // Null is passed, so the base class does not store a completion callback for step cues.
        base.Play(targetTrans, null);
        if (m_gLoader!= null)
        {
            float angle = IndicationTools.ComputeAudioAngle(targetTrans.position);
            if (angle > 87f || angle < -106f)
            {
                m_gLoader.position = new Vector3(264f+2.5f * (angle > 0 ? 87 : -106), 50f, 0);
            }
            else
                m_gLoader.position = new Vector3(264f+2.5f * angle, 50f, 0);
        }
    }

    public override  void OnUpdate()
    {
        // The position is recomputed every frame while the loader is visible, so the cue tracks
        // the source as it moves.
        if (m_gLoader.visible)
        {
            float angle = IndicationTools.ComputeAudioAngle(targetTrans.position);
            if (angle > 87f || angle < -106f)
            {
                m_gLoader.position = new Vector3(264f + 2.5f * (angle > 0 ? 87 : -106), 50f, 0);
            }
            else
                m_gLoader.position = new Vector3(264f + 2.5f * angle, 50f, 0);
        }
    }

    public override void Stop(System.Action doPlayerAfter = null)
    {
        base.Stop(doPlayerAfter);
    }
}
