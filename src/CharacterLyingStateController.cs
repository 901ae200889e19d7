/*
 * Relays entering and leaving a lying state to the character by message name. Entry sends
 * m_StateIntoFunction with m_IntoFunctionState as its argument. Exit sends m_StateOutFunction
 * unless the single next clip is one of three pistol transitions.
 */
using UnityEngine;
using NBattle;

public class CharacterLyingStateController : StateMachineBehaviour 
{
	public string m_StateIntoFunction;
	public bool   m_IntoFunctionState;
	public string m_StateOutFunction;
	// OnStateEnter is called before OnStateEnter is called on any state inside this state machine
	override public void OnStateEnter (Animator animator, AnimatorStateInfo stateInfo, int layerIndex) 
	{       
		animator.SendMessage(m_StateIntoFunction,m_IntoFunctionState);
	}

	// OnStateExit is called before OnStateExit is called on any state inside this state machine
	override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) 
	{
	    string getUpToStand = "Pistol_Get up to stand idle";
	    string getUpToSquat = "Pistol_Get up to squat idle";
	    string squatToLie = "Pistol_Squat to lie down";

            // With zero or several next clips the out function is always sent; only a single next
            // clip is compared against the three names.
            if (animator.GetNextAnimatorClipInfo(layerIndex).Length == 1)
            {
                if (animator.GetNextAnimatorClipInfo(layerIndex)[0].clip.name != getUpToStand &&
                    animator.GetNextAnimatorClipInfo(layerIndex)[0].clip.name != getUpToSquat &&
                    animator.GetNextAnimatorClipInfo(layerIndex)[0].clip.name != squatToLie)
                {
                    animator.SendMessage(m_StateOutFunction);
                }
                else
                {
                    // Example: leaving into Pistol_Get up to stand idle sends nothing.
                    return;
                }
            }
            else
            {
                animator.SendMessage(m_StateOutFunction);
            }
	        

	   
        
	}
}
