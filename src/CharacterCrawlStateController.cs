using UnityEngine;
using NBattle;

/// <summary>
/// Notifies the character once the crawl state is past its first tenth; the check repeats every
/// frame after that.
/// </summary>
public class CharacterCrawlStateController : StateMachineBehaviour {

	// OnStateUpdate is called on each Update frame between OnStateEnter and OnStateExit callbacks
	override public void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
	    if (stateInfo.normalizedTime >= 0.1)
	    {
	        // Sent on every update frame from 0.1 onward, not once, so the receiver must tolerate
	        // repeats.
	        animator.SendMessage("AfterKnockDown");	       
	    }              
        
    }
}
