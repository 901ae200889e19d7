/*
 * Shows on-screen direction cues for the gunfire and footstep sounds of one character other than
 * the local player. OnEnable subscribes to that character's gun and step audio events. Each sound
 * that the camera can hear is added to a per-kind list, and PlayIndication asks the
 * InjuryIndication singleton for a step or gun indication. Update prunes the active list and stops
 * the cue once the list is found empty on a periodic check. The two IsPlay flags are shared by the
 * event handlers, Update and the PlayerOver stop callback, and they decide which cue may start.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using NBattle;
public class AudioIndicationTrigger : MonoBehaviour
{
    /// <summary>
    /// 脚步指示可用块数
    /// </summary>
    private List<AudioSource> m_StepAudioSource = new List<AudioSource>();
    /// <summary>
    /// 枪械指示可用块数
    /// </summary>
    private List<AudioSource> m_GunAudioSource = new List<AudioSource>();

    private TriggerType thisTriggerType = TriggerType.PlayerTrigger;

    //脚步最大范围
    private float stepMaxDistance
    {
        get { return 50f; }
    }

    //枪械最大范围
    private float gunMaxDistance
    {
        get { return 100f; }
    }

    private bool IsPlayStepIndication = false;

    private bool IsPlayGunIndication = false;

    private SceneObjectCharacter _thisPlayerCharacter;
    private SceneObjectCharacter thisPlayerCharacter
    {
        get
        {
            if (_thisPlayerCharacter == null)
            {
                _thisPlayerCharacter = GetComponent<SceneObjectCharacter>();
            }
            return _thisPlayerCharacter;
        }
    }

    private Transform localPlayerTrans
    {
        get
        {
            if (SceneObjectManager.LocalPlayer != null)
                return SceneObjectManager.LocalPlayer.transform;
            return null;
        }
    }

    private Transform localCameraTrans
    {
        get { return NCamera.BattleMainCamera.inst.Camera.gameObject.transform; }
    }

    private float timer = 0;
    AudioGunIndication audioGunIndication;
    AudioStepIndication audioStepIndication;

    void OnEnable()
    {
        IsPlayStepIndication = false;
        IsPlayGunIndication = false;

        // Only a PlayerTrigger subscribes; for the local role the component turns itself off,
        // because its own sounds need no cue.
        if (thisTriggerType == TriggerType.PlayerTrigger)
        {
            if (thisPlayerCharacter.IsLocalRole)
            {
                // Setting enabled to false inside OnEnable makes Unity call OnDisable, so Dispose
                // runs here even though nothing is subscribed yet.
                enabled = false;
            }
            else
            {
                // Removing the handler before adding it keeps repeated OnEnable calls from
                // subscribing the handler twice.
                thisPlayerCharacter.onGunAudioAction -= FireAudioEvent;
                thisPlayerCharacter.onGunAudioAction += FireAudioEvent;

                thisPlayerCharacter.onStepAudioAction -= StepAudioEvent;
                thisPlayerCharacter.onStepAudioAction += StepAudioEvent;
            }
        }
    }

    void Start()
    {
    }

    void Update()
    {
        // Both cues share one timer, and the step cue takes precedence, so the gun list is only
        // pruned while no step cue is marked playing.
        if (IsPlayStepIndication)
        {
            StepUpdate();
        }
        else if (IsPlayGunIndication)
        {
            GunUpdate();
        }
    }

    void StepUpdate()
    {
        ErgoidcAudioList(m_StepAudioSource);
        // The timer grows by ten times the frame time, so this check passes about once a second.
        // At 60 fps each frame adds about 0.167, and about 60 frames pass the threshold.
        if (timer > 10)
        {
            // The cue stops only if every queued source has gone silent or out of range by the
            // time of the check.
            if (m_StepAudioSource == null || m_StepAudioSource.Count <= 0)
            {
                stopIndicationAni(audioStepIndication);
                IsPlayStepIndication = false;
            }
            timer = 0;
        }
        else
        {
            timer += Time.deltaTime * 10f;
        }
    }

    void GunUpdate()
    {
        ErgoidcAudioList(m_GunAudioSource);
        if (timer > 10)
        {
            if (m_GunAudioSource == null || m_GunAudioSource.Count <= 0)
            {
                stopIndicationAni(audioGunIndication);
                IsPlayGunIndication = false;
            }
            timer = 0;
        }
        else
        {
            timer += Time.deltaTime * 10f;
        }
    }

    /// <summary>
    /// 剔除无用音源
    /// </summary>
    void ErgoidcAudioList(List<AudioSource> m_audioSource)
    {
        for (int i = 0; i < m_audioSource.Count; i++)
        {
            if (i < m_audioSource.Count)
            {
                // A source is dropped if its object is inactive or if it lies beyond its audible
                // distance from the main camera.
                if (!m_audioSource[i].gameObject.activeSelf || Helper.IsBeyondTheSoundMaxDistance(m_audioSource[i], localCameraTrans))
                {//被Disable || 与角色距离太远
                    m_audioSource.RemoveAt(i);
                }
            }
            else
            {
                break;
            }
        }
    }

    /// <summary>
    /// 入口
    /// </summary>
    public void PlayIndication(bool IsMove, bool IsFire, AudioSource m_audioSource)
    {
        // If the local player no longer exists, the trigger unsubscribes and stops its cues,
        // because there is no listener to point at.
        if (!SceneObjectManager.IsCharacterExist(SceneObjectManager.LocalPlayerIdent))
        {
            Dispose();
            return;
        }

        if (!localPlayerTrans)
        {
            return;
        }

        // A step cue starts only when neither cue is playing. A gun cue starts whenever no gun cue
        // is playing, and it first stops any step cue, so gunfire replaces footsteps. A move event
        // that arrives while a step cue is playing reaches the else branch with IsFire false and
        // does nothing.
        if (!IsPlayStepIndication || !IsPlayGunIndication)
        {
            if (!IsPlayStepIndication && !IsPlayGunIndication && IsMove)
            {
                if (!Helper.IsBeyondTheSoundMaxDistance(m_audioSource, localCameraTrans))
                {
                    SendMsgToIndication(IndicationType.AudioStep);
                    IsPlayStepIndication = true;
                }
            }
            else if (!IsPlayGunIndication)
            {
                if (IsFire)
                {
                    if (!Helper.IsBeyondTheSoundMaxDistance(m_audioSource, localCameraTrans))
                    {
                        stopIndicationAni(audioStepIndication);
                        SendMsgToIndication(IndicationType.AudioGun);
                        IsPlayGunIndication = true;
                    }
                }
            }
        }
    }

    private void SendMsgToIndication(IndicationType shouldSendIndicationState)
    {
        // Resetting the timer gives a new cue a full period before the first emptiness check.
        timer = 0;
        if (InjuryIndication._Instance == null)
            return;

        if (shouldSendIndicationState == IndicationType.AudioGun)
        {
            // The returned indication is kept so that it can be stopped later through
            // stopIndicationAni.
            audioGunIndication = (AudioGunIndication)InjuryIndication._Instance.AudioOnResponse(shouldSendIndicationState, transform);
        }
        else if (shouldSendIndicationState == IndicationType.AudioStep)
        {
            audioStepIndication = (AudioStepIndication)InjuryIndication._Instance.AudioOnResponse(shouldSendIndicationState, transform);
        }
    }

    void stopIndicationAni(IndicationBase ib)
    {
        if (ib != null)
        {
            // PlayerOver is passed as the completion callback, so the matching IsPlay flag clears
            // when the indication reports that it has stopped.
            InjuryIndication._Instance.StopAudioAni(ib, PlayerOver);
        }
    }

    void PlayerOver(IndicationType indicationType)
    {
        if (indicationType == IndicationType.AudioStep)
        {
            IsPlayStepIndication = false;
        }
        else if (indicationType == IndicationType.AudioGun)
        {
            IsPlayGunIndication = false;
        }
    }

    void FireAudioEvent(AudioSource m_audioSource)
    {
        // In modes other than Single, sounds from teammates get no cue. Disabling the component
        // runs OnDisable, which unsubscribes both handlers.
        if (BattleInfo.BattleMode != EBattleMode.Single && SceneObjectManager.IsTeamMember(thisPlayerCharacter.Ident))
        {
            enabled = false;
            return;
        }

        // Only audible sources are queued, so the list holds only sounds that can justify a cue.
        if (Helper.IsBeyondTheSoundMaxDistance(m_audioSource, localCameraTrans))
            return;

        m_GunAudioSource.Add(m_audioSource);
        PlayIndication(false, true, m_audioSource);
    }

    void StepAudioEvent(AudioSource m_audioSource)
    {
        if (BattleInfo.BattleMode != EBattleMode.Single && SceneObjectManager.IsTeamMember(thisPlayerCharacter.Ident))
        {
            enabled = false;
            return;
        }

        if (Helper.IsBeyondTheSoundMaxDistance(m_audioSource, localCameraTrans))
            return;

        m_StepAudioSource.Add(m_audioSource);
        PlayIndication(true, false, m_audioSource);
    }

    private void Dispose()
    {
        thisPlayerCharacter.onGunAudioAction -= FireAudioEvent;
        thisPlayerCharacter.onStepAudioAction -= StepAudioEvent;
        stopIndicationAni(audioGunIndication);
        stopIndicationAni(audioStepIndication);
        // Clearing the references makes later stopIndicationAni calls, such as the ones in
        // OnDestroy, do nothing for cues that were already stopped.
        audioGunIndication = null;
        audioStepIndication = null;
    }

    void OnDisable()
    {
        Dispose();
    }

    void OnDestroy()
    {
        stopIndicationAni(audioGunIndication);
        stopIndicationAni(audioStepIndication);
    }
}
