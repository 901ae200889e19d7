/*
 * Drives a character's weapon-switch animation states from the Animator side, by reading the clip
 * that comes next on the layer and sending messages back to the character's GameObject.
 * OnStateEnter caches the SceneObjectCharacter in m_Ower, and OnStateUpdate and the weapon-layer
 * check at the top of OnStateExit read that cached reference. The three callbacks share flags that
 * live on the character: OnStateEnter can clear m_IsModelChange, and OnStateUpdate sets it again
 * and drives the IDLE bool. OnStateExit clears m_DoubuleChange and sends the message for the
 * switch state that is ending: TakeOutGrenade, OnHandTakeOffWeapon or OnHandTakeOnWeapon.
 */
using UnityEngine;

public class CharacterSwitchWeaponController : StateMachineBehaviour
{
    [SerializeField]
    [Tooltip("<<进入状态时调用的方法名>> !!! <<请不要在此输入任何值>> !!!")]
    public string m_OnStateEnterCallingFunctionName;

    [SerializeField]
    [Tooltip("<<离开状态时调用的方法名 !!! <<请不要在此输入任何值>> !!!")]
    public string m_OnStateExitCallingFunctionName;

    [System.NonSerialized]
    private NBattle.SceneObjectCharacter m_Ower;

    /// <summary>
    /// Three return-state names. OnStateUpdate compares them with the next clip's name, and
    /// OnStateExit passes them to stateInfo.IsName.
    /// </summary>
    [System.NonSerialized]
    private string[] m_SwitchReturn = { "SwitchReturn", "SwitchReturnLeft", "SwitchReturnPistol" };

    /// <summary>
    /// Three take-out-state names, used the same two ways as m_SwitchReturn.
    /// </summary>
    [System.NonSerialized]
    private string[] m_SwitchTakeOut = { "SwitchTakeOut", "SwitchTakeOutLeft", "SwitchTakeOutPistol" };

    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        // Fetched on every enter, so the cached reference follows whichever character owns this
        // Animator.
        m_Ower = animator.gameObject.GetComponent<NBattle.SceneObjectCharacter>();

        if (m_Ower.m_IsModelChange && m_Ower.m_WeaponActionLayer == layerIndex)
        {
            // The three bools test the next clip's name against nine return clips; each bool is
            // false if an earlier one is true, so at most one of them is set.
            bool mIsStandToIdle = animator.GetNextAnimatorClipInfo(layerIndex)[0].clip.name == "Stand and return the main weapon with your right hand"
                || animator.GetNextAnimatorClipInfo(layerIndex)[0].clip.name == "Stand and return the main weapon with your left hand"
                || animator.GetNextAnimatorClipInfo(layerIndex)[0].clip.name == "Stand and return the pistol";

            bool mIsSquatToIdle = !mIsStandToIdle && (animator.GetNextAnimatorClipInfo(layerIndex)[0].clip.name == "Squat and return the main weapon with your right hand"
                || animator.GetNextAnimatorClipInfo(layerIndex)[0].clip.name == "Squat and return the main weapon with your left hand"
                || animator.GetNextAnimatorClipInfo(layerIndex)[0].clip.name == "Squat and return the pistol");

            bool mIsLyingToIdle = !mIsStandToIdle && !mIsSquatToIdle && (animator.GetNextAnimatorClipInfo(layerIndex)[0].clip.name == "Lying and return the main weapon with your right hand"
                || animator.GetNextAnimatorClipInfo(layerIndex)[0].clip.name == "Lying and return the main weapon with your left hand"
                || animator.GetNextAnimatorClipInfo(layerIndex)[0].clip.name == "Lying and return the pistol");

            // The flag is cleared only when the next clip is none of the nine return clips and the
            // character is neither recovering nor in the after-grenade state.
            if (!mIsStandToIdle && !mIsSquatToIdle && !mIsLyingToIdle && !m_Ower.IsRecovery && !m_Ower.m_AfterUseGreandeState)
            {
                m_Ower.m_IsModelChange = false;
                // The model is repositioned only when the slot named by
                // m_SerivceToClientWeaponIndex holds an equipment object.
                if (m_Ower.m_CompEquip.Equipment(m_Ower.m_SerivceToClientWeaponIndex) != null)
                {
                    animator.SendMessage("ChangeWeaponModelPosition");
                }
            }
        }
    }

    override public void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        // All update logic runs only on the character's weapon action layer.
        if (m_Ower.m_WeaponActionLayer == layerIndex)
        {
            if (m_Ower.m_DoubuleChange)
            {
                // A pending next-state name is consumed once: IDLE goes false, the mask message is
                // sent, and the name is nulled so later frames don't send it again.
                if (m_Ower.m_NextStateName != null && m_Ower.m_NextStateName != string.Empty)
                {
                    m_Ower.animatorController.SetBool("IDLE", false);
                    animator.SendMessage("MaskActionStateChangeInAnimation");
                    m_Ower.m_NextStateName = null;
                }
            }
            else
            {
                m_Ower.m_IsModelChange = true;

                // Without recovery IDLE is set on every frame; during recovery it waits until
                // normalizedTime reaches 0.9, for example 0.92 on the first loop.
                if (!m_Ower.IsRecovery)
                {
                    m_Ower.animatorController.SetBool("IDLE", true);
                }
                else if (stateInfo.normalizedTime >= 0.9)
                {
                    m_Ower.animatorController.SetBool("IDLE", true);
                }
            }

            // The length check guards the [0] index. A match in either name list sets
            // m_IsModelChange again, whatever OnStateEnter did to it.
            if (animator.GetNextAnimatorClipInfo(layerIndex).Length > 0)
            {
                foreach (var temp in m_SwitchTakeOut)
                {
                    if (temp == animator.GetNextAnimatorClipInfo(layerIndex)[0].clip.name)
                    {
                        m_Ower.m_IsModelChange = true;
                    }
                }

                foreach (var temp in m_SwitchReturn)
                {
                    if (temp == animator.GetNextAnimatorClipInfo(layerIndex)[0].clip.name)
                    {
                        m_Ower.m_IsModelChange = true;
                    }
                }
            }


        }
    }

    override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {

        // This check reads the m_Ower cached on enter, before the refetch below.
        if (m_Ower.m_WeaponActionLayer == layerIndex)
        {
            m_Ower.m_DoubuleChange = false;

            if (m_Ower.m_AutoRunningChangeWeapon)
            {
                animator.SendMessage("AutoRunningChangeWeapon");
            }
        }

        // The body runs only for the loop step where i equals layerIndex, and only if that layer's
        // weight is exactly 1, so it runs at most once.
        for (int i = 0; i < animator.layerCount; i++)
        {
            if (animator.GetLayerWeight(i) == 1 && i == layerIndex)
            {
                // count holds how many return names have failed to match; when all three have
                // failed, the take-out names are tried.
                int count = 0;
                m_Ower = animator.gameObject.GetComponent<NBattle.SceneObjectCharacter>();

                if (m_Ower != null)
                {
                    foreach (var temp in m_SwitchReturn)
                    {
                        if (stateInfo.IsName(temp))
                        {
                            // The grenade state takes precedence: it asks for the grenade and ends
                            // the method without any hand message.
                            if (m_Ower.m_GrenadeState)
                            {
                                if (m_Ower.m_WeaponActionLayer == layerIndex)
                                {
                                    animator.SendMessage("TakeOutGrenade");
                                }
                                return;
                            }

                            // With exactly one next clip, take-off is sent only if that clip is
                            // one of the three empty-handed idles and the character is recovering
                            // and not broken off.
                            if (animator.GetNextAnimatorClipInfo(layerIndex).Length == 1)
                            {
                                if (animator.GetNextAnimatorClipInfo(layerIndex)[0].clip.name == "Empty handed_Stand_idle"
                                    || animator.GetNextAnimatorClipInfo(layerIndex)[0].clip.name == "Empty handed_Squat_idle"
                                    || animator.GetNextAnimatorClipInfo(layerIndex)[0].clip.name == "Empty handed_Lying_idle")
                                {
                                    if (m_Ower.m_WeaponActionLayer == layerIndex)
                                    {
                                        if (m_Ower.IsRecovery && !m_Ower.IsBreakOff)
                                            animator.SendMessage("OnHandTakeOffWeapon");
                                    }
                                }

                                return;
                            }
                            else
                            {
                                // With zero or several next clips, a recovering character has
                                // IsBreakOff cleared and is then told to take off the weapon.
                                if (m_Ower.m_WeaponActionLayer == layerIndex && m_Ower.IsRecovery)
                                {
                                    if (m_Ower.IsBreakOff)
                                        m_Ower.IsBreakOff = false;

                                    animator.SendMessage("OnHandTakeOffWeapon");
                                }

                                return;
                            }
                        }

                        count++;

                        if (count == m_SwitchReturn.Length)
                        {
                            count = 0;

                            foreach (var temp2 in m_SwitchTakeOut)
                            {
                                if (stateInfo.IsName(temp2))
                                {
                                    // A take-out state followed by exactly one next clip ends
                                    // without a message; with any other count the weapon layer
                                    // sends take-on after clearing IsBreakOff.
                                    if (animator.GetNextAnimatorClipInfo(layerIndex).Length != 1)
                                    {
                                        if (m_Ower.m_WeaponActionLayer == layerIndex)
                                        {
                                            if (m_Ower.IsBreakOff)
                                                m_Ower.IsBreakOff = false;

                                            animator.SendMessage("OnHandTakeOnWeapon");
                                        }
                                    }
                                    else
                                    {
                                        return;
                                    }

                                    return;
                                }

                                count++;

                                // None of the three take-out names matched, so the method ends.
                                if (count == m_SwitchTakeOut.Length)
                                {
                                    return;
                                }
                            }
                        }
                    }
                }
            }
        }
        return;
    }

}
