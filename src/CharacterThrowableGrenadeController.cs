/*
 * On leaving the throw state, resets layer weights, then runs post-grenade handling through
 * SendMessage.
 */
using UnityEngine;

public class CharacterThrowableGrenadeController : StateMachineBehaviour
{
	override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        animator.SendMessage("ResetLayerWeight");
        animator.SendMessage("AfterUseGrenade");
    }
}
