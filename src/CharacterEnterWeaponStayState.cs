/*
 * Reacts to entering a weapon-stow state. On the owner's weapon action layer it checks the first
 * current clip and skips reload and aim clips. It passes on any pending model change. For the nine
 * stow clips it arms a one-shot take-off that OnStateUpdate fires at 20% of the state. On layer 13
 * it sends the take-off at once instead. OnStateEnter must run first, because it caches the
 * SceneObjectCharacter that OnStateUpdate reads.
 */
using UnityEngine;
using NBattle;
using static NConst;
using System;



public class CharacterEnterWeaponStayState : StateMachineBehaviour {
	/// <summary>
	/// Owner cached in OnStateEnter; OnStateUpdate reads it and assumes it was set.
	/// </summary>
	[NonSerialized]
	private	SceneObjectCharacter m_Ower;
	/// <summary>
	/// Arms the delayed OnHandTakeOffWeapon message; OnStateUpdate clears it as it sends, so each
	/// arming sends at most once.
	/// </summary>
	[NonSerialized]
	private bool 		 m_NeedTakeOffWeapon = false;
	// OnStateEnter is called before OnStateEnter is called on any state inside this state machine
	override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {

		m_Ower = animator.gameObject.GetComponent<SceneObjectCharacter> ();   
        if (m_Ower.m_WeaponActionLayer == layerIndex)
        {
            if (animator.GetCurrentAnimatorClipInfoCount(layerIndex) > 0)
            {
                // Only the first current clip is checked; a name containing reload or aim ends the
                // method, so neither the model change nor the stow check below runs.
                if (animator.GetCurrentAnimatorClipInfo(layerIndex)[0].clip.name.Contains("reload") || animator.GetCurrentAnimatorClipInfo(layerIndex)[0].clip.name.Contains("aim"))
                {
                    return;
                }
                else if (m_Ower.m_IsModelChange)//武器转换skin
                {
                    // The flag is cleared before sending, so each model change is relayed once.
                    m_Ower.m_IsModelChange = false;
                    animator.SendMessage("ChangeWeaponModelPosition");
                }
            }
          



     

            if (animator.GetCurrentAnimatorClipInfo(layerIndex).Length > 0)
            {
                // The nine stow clips cover the stand, squat and lying poses, each with left-hand
                // main, right-hand main and pistol variants.
                if (animator.GetCurrentAnimatorClipInfo(layerIndex)[0].clip.name == "Stand and return the main weapon with your left hand" ||
                    animator.GetCurrentAnimatorClipInfo(layerIndex)[0].clip.name == "Stand and return the main weapon with your right hand" ||
                    animator.GetCurrentAnimatorClipInfo(layerIndex)[0].clip.name == "Stand and return the pistol" ||
                    animator.GetCurrentAnimatorClipInfo(layerIndex)[0].clip.name == "Squat and return the main weapon with your left hand" ||
                    animator.GetCurrentAnimatorClipInfo(layerIndex)[0].clip.name == "Squat and return the main weapon with your right hand" ||
                    animator.GetCurrentAnimatorClipInfo(layerIndex)[0].clip.name == "Squat and return the pistol" ||
                    animator.GetCurrentAnimatorClipInfo(layerIndex)[0].clip.name == "Lying and return the main weapon with your left hand" ||
                    animator.GetCurrentAnimatorClipInfo(layerIndex)[0].clip.name == "Lying and return the main weapon with your right hand" ||
                    animator.GetCurrentAnimatorClipInfo(layerIndex)[0].clip.name == "Lying and return the pistol"
                    )
                {
                    // While IsRecovery is set, entering a stow clip changes nothing.
                    if (!m_Ower.IsRecovery)
                    {
                        if (m_Ower.IsBreakOff)
                        {
                            m_Ower.IsBreakOff = false;//退出收武器打断状态
                        }
                        if (!m_Ower.m_GrenadeState)//切武器 如果不是手雷状态
                        {
                            // In grenade state no take-off is armed, and OnStateUpdate rechecks
                            // the grenade flag before sending.
                            m_NeedTakeOffWeapon = true;
                        }                         
                        if(m_Ower.m_AutoRunningChangeWeapon)
                        {
                            animator.SendMessage("AutoRunningChangeWeapon"); //如果是右键跑动切换武器 再武器收完后切换武器
                        }
                    }
                }
            }

        }
		else if (layerIndex == 13 && m_Ower.animatorController.GetLayerWeight(13) == 1.0f && m_Ower.SwitchModel == 0 && m_Ower.m_SerivceToClientWeaponIndexSec == 3
            ) 				//收起近战武器
		{
			animator.SendMessage("OnHandTakeOffWeapon");
		}



	}

	
	// OnStateUpdate is called on each Update frame between OnStateEnter and OnStateExit callbacks
	override public void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
		if (m_Ower.m_WeaponActionLayer == layerIndex) 
        {
			// Example: normalizedTime 0.2 is one fifth through the first loop; on that frame the
			// message is sent and the flag cleared, so later frames skip it.
			if(stateInfo.normalizedTime >= 0.2 && m_NeedTakeOffWeapon && !m_Ower.m_GrenadeState)
			{
				m_NeedTakeOffWeapon  = false;
				animator.SendMessage("OnHandTakeOffWeapon");
			}

		}
	}
}
