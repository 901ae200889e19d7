using UnityEngine;
using NBattle;
using System;

//人物拿药的时候的状态
public class CharacterPickUpController : StateMachineBehaviour {

	[NonSerialized]
	private	SceneObjectCharacter m_Ower;
	// OnStateEnter is called before OnStateEnter is called on any state inside this state machine
	override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) 
	{
		m_Ower = animator.gameObject.GetComponent<SceneObjectCharacter> ();

       
	}

	// OnStateUpdate is called on each Update frame between OnStateEnter and OnStateExit callbacks
	override public void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) 
	{
		// From 85% of the pickup clip, AfterPickUpItem runs every frame while m_PickUpItem stays
		// set, so the character must clear it.
		if(stateInfo.normalizedTime >= 0.85 && m_Ower.m_PickUpItem)
		{
			m_Ower.AfterPickUpItem ();
		
		}
	}
}
