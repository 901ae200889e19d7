/*
 * Drives a healing-item animation state. Entry marks the owner's action state as Invalid. Late in
 * the update it clears the animator parameters that started the heal. On exit it sends a
 * completion or break-off message chosen by m_MedicalType. IsBreakOff separates the two outcomes:
 * a broken-off heal clears no parameters, and on exit it only restores the weapon action layer for
 * cold weapons.
 */
using UnityEngine;
using NBattle;
using System;

//人物吃药的状态
public class CharacterMedicalController : StateMachineBehaviour {
	
	/// <summary>
	/// Cached in OnStateEnter; OnStateUpdate and OnStateExit read it without checking for null
	/// again.
	/// </summary>
	[NonSerialized]
	private	SceneObjectCharacter m_Ower;
	// OnStateEnter is called before OnStateEnter is called on any state inside this state machine
	override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{	
		m_Ower = animator.gameObject.GetComponent<SceneObjectCharacter>();
		if(m_Ower!=null)
		{
			m_Ower.MaskActionStateChange("Invalid",true);
		}
	}

	// OnStateUpdate is called on each Update frame between OnStateEnter and OnStateExit callbacks
	override public void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{

		// From 90% of the first loop this runs every frame, and each frame writes the same fixed
		// values again.
		if(!m_Ower.IsBreakOff && stateInfo.normalizedTime >= 0.9)
		{
            // Type 1 resets the bandage pair; types 2, 3 and 5 reset the medical pair; type 4
            // resets only the energy-drink bool; any other value resets nothing.
            switch (m_Ower.m_MedicalType)
            {
                case 1:
                    {
                        m_Ower.animatorController.SetBool("UseBanDages", false);
                        m_Ower.animatorController.SetFloat("UseBanDagesTime", 0f);

                        break;
                    }
                case 2:
                    {
                        m_Ower.animatorController.SetBool("UseMedical", false);
                        m_Ower.animatorController.SetFloat("UseMedicalTime", 0f);
                        break;
                    }
                case 3:
                    {
                        m_Ower.animatorController.SetBool("UseMedical", false);
                        m_Ower.animatorController.SetFloat("UseMedicalTime", 0f);
                        break;
                    }
                case 4:
                    {
                        m_Ower.animatorController.SetBool("UseEnergyDrink", false);
                        break;
                    }
                case 5:
                    {
                        m_Ower.animatorController.SetBool("UseMedical", false);
                        m_Ower.animatorController.SetFloat("UseMedicalTime", 0f);
                        break;
                    }
            }
            
        }

	}

	// OnStateExit is called before OnStateExit is called on any state inside this state machine
	override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        // With no next clip the exit is handled as leaving the heal; moving into another
        // heal clip sends nothing.
        if (animator.GetNextAnimatorClipInfo(layerIndex).Length == 0 ||
            animator.GetNextAnimatorClipInfo(layerIndex)[0].clip.name != "Stand_Use bandages" &&
            animator.GetNextAnimatorClipInfo(layerIndex)[0].clip.name != "Stand_Use Medical bag" &&
            animator.GetNextAnimatorClipInfo(layerIndex)[0].clip.name != "Stand_drinking energy drink" &&
            animator.GetNextAnimatorClipInfo(layerIndex)[0].clip.name != "Squat_Use bandages" &&
            animator.GetNextAnimatorClipInfo(layerIndex)[0].clip.name != "Squat_Use Medical bag" &&
            animator.GetNextAnimatorClipInfo(layerIndex)[0].clip.name != "Squat_drinking energy drink" &&
            animator.GetNextAnimatorClipInfo(layerIndex)[0].clip.name != "Lying_Use bandages" &&
            animator.GetNextAnimatorClipInfo(layerIndex)[0].clip.name != "Lying_Use Medical bag" &&
            animator.GetNextAnimatorClipInfo(layerIndex)[0].clip.name != "Lying_drinking energy drink")
        {
            // The condition above reads as: no next clip, or a next clip matching none of the nine
            // names, because && binds tighter than ||. Outside break-off, type 1 sends
            // AfterUseBanDages, types 2 and 3 send OnBreakOffUseMedical, types 4 and 5 send
            // AfterUseEnergyDrink, and other types send nothing.
            if (!m_Ower.IsBreakOff)
            {
                switch (m_Ower.m_MedicalType)
                {
                    case 1:
                        {
                            animator.SendMessage("AfterUseBanDages");
                            break;
                        }
                    case 2:
                        {
                            animator.SendMessage("OnBreakOffUseMedical");
                            break;
                        }
                    case 3:
                        {
                            animator.SendMessage("OnBreakOffUseMedical");
                            break;
                        }
                    case 4:
                        {
                            animator.SendMessage("AfterUseEnergyDrink");
                            break;
                        }
                    case 5:
                        {
                            animator.SendMessage("AfterUseEnergyDrink");
                            break;
                        }
                }
            }
            else
            {
				// On break-off, a character whose m_IsColdWeapon equals EQUIP_TYPE_COL_WEAPON gets
				// its weapon action layer weight set back to 1; otherwise nothing happens.
				if(m_Ower.m_IsColdWeapon==NConst.EEquipPos.EQUIP_TYPE_COL_WEAPON)
				{
					animator.SetLayerWeight(m_Ower.m_WeaponActionLayer,1.0f);
				}
             
            }

        }
	}
}
