/*
 * Shows a rifle-fire hit cue: an image that points toward the shooter and fades through a fixed
 * sequence. Play lets the base class choose the far or near image, places the image on a circle,
 * rotates it, and chains four fades: up to full over 0.2 s, down to 0.6 over 0.3 s, held at 0.6
 * for 1.5 s, then out over 0.3 s. After the 2.3 s sequence, the image is hidden, the callback runs
 * and the object is deactivated.
 */
using UnityEngine;
using FairyGUI;
using DG.Tweening;


public class AutomaticRifileIndication : IndicationBase {
    
    public override void OnAwake()
    {
        base.OnAwake();
        injuryType = IndicationType.MachineCarbine;
        // The pool returns the far image at index 0 and the near image at index 1. The base Play
        // chooses between them by distance.
        GImage[] tmpGImages = InjuryIndication._Instance.poolInst.GetgImage(injuryType);
        if (tmpGImages != null)
        {
            farGimage = tmpGImages[0];
            nearGimage = tmpGImages[1];
        }
        else
        {
            WelvoLor.LogManager.LogWarningFormat("Not Found Indication Gimages");
        }
    }

    public override void Play(Vector3 SocrcePos, float n_angle, float addRatio, System.Action doPlayerAfter = null)
    {
        // The base Play sets m_gImage. If the local player is missing, it returns early without
        // choosing an image for this play.
        base.Play(SocrcePos, n_angle, addRatio, doPlayerAfter);
        if (m_gImage != null)
        {
            Vector3 p = m_gImage.position;
            // The circle point at the image height along the current angle serves as the second
            // point for the offset calculation.
            Vector2 q = IndicationTools.GetAnyPosByCircle(m_gImage.actualHeight, m_angle, p);
            m_gImage.position = GetGImagePosByaddRatio(p, q, m_angle, addRatio);
            InjurryIndicationRotateFun();
            m_gImage.visible = true;
            imageTween = m_gImage.TweenFade(1f, 0.2f).OnComplete(() =>
            {
                imageTween = m_gImage.TweenFade(0.6f, 0.3f).OnComplete(() =>
                {
                    imageTween = m_gImage.TweenFade(0.6f, 1.5f).OnComplete(() =>
                    {
                        imageTween = m_gImage.TweenFade(0.0f, 0.3f).OnComplete(() =>
                        {
                            m_gImage.visible = false;
                            if (doPlayerAfter != null)
                                doPlayerAfter();
                            gameObject.SetActive(false);
                        });
                    });
                });
            });
        }
    }

    public override void Stop(System.Action doPlayerAfter = null)
    {
        base.Stop(doPlayerAfter);
        // imageTween holds the fade step currently running, so Kill stops the chain at any step.
        imageTween.Kill();
    }

    public override void InitShowAttribute()
    {
        
    }
    
    /// <summary>
    /// The rotation is refreshed every frame so that the image keeps pointing at the shooter while
    /// either side moves.
    /// </summary>
    public override void OnUpdate()
    {
        if (m_gImage != null)
        {
            InjurryIndicationRotateFun();
        }
    }
}
