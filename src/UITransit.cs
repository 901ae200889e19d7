using FairyGUI;
using NFramework;
using NGame.NTransit;
using UnityEngine;

/// <summary>
/// The cover of a stage switch: it takes the touches and fades in (Fade) or appears at once
/// (Direct) while the old stage leaves, and fades out or goes at once when the new one enters.
/// </summary>
public class UITransit : Window
{
    private const int FadeSteps = 10;
    private const float FadeStepSeconds = 0.03f;
    private GGraph m_Cover;

    public UITransit()
    {
        m_Cover = new GGraph();
        contentPane = new GComponent();
        contentPane.AddChild(m_Cover);
        modal = true;
    }

    public void Play(ETransitType transitType, bool leave, delegate_void_void done)
    {
        Show();
        MakeFullScreen();
        m_Cover.SetSize(width, height);
        if (transitType == ETransitType.Direct)
        {
            SetCover(leave ? 1f : 0f);
            done();
            return;
        }
        int step = 0;
        TimeManager.AddTimer(ELifeScope.Global, true, FadeStepSeconds, FadeSteps, () =>
        {
            step++;
            SetCover(leave ? (float)step / FadeSteps : 1f - (float)step / FadeSteps);
            if (step == FadeSteps)
            {
                done();
            }
        });
    }

    private void SetCover(float part)
    {
        Color color = UIConst.COLOR_TRANSIT;
        color.a = UIConst.ALPHA_TRANSIT * part;
        m_Cover.color = color;
    }
}
