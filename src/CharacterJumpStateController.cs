using UnityEngine;
using NBattle;

/// <summary>
/// Forwards named enter and exit messages for jump states, only on the layer named "NewBase Layer".
/// </summary>
public class CharacterJumpStateController : StateMachineBehaviour {
	
	public string m_IntoStateFunction;			//进入这个状态的时候调用的脚本方法
	public string m_ExitStateFunction;			//退出的时候调用的脚本方法
	/// <summary>
	/// Set only on the base layer; reset on exit, so a second exit without a new enter sends
	/// nothing.
	/// </summary>
	private bool  m_Enable;						//本脚本是否起作用 防止多次调用Exit防方法
	[System.NonSerialized]
	public float  m_StateTime;
	[System.NonSerialized]
	private SceneObjectCharacter m_Ower;
	// OnStateEnter is called before OnStateEnter is called on any state inside this state machine
	override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) 
    {
		m_Ower = animator.gameObject.GetComponent<SceneObjectCharacter> ();
		string AnimatorStateName = animator.GetLayerName(layerIndex);
		if(AnimatorStateName == "NewBase Layer")
		{
			m_Enable = true;
		}
		else
		{
			m_Enable = false;
		}        
        
		if(m_Enable && m_IntoStateFunction != null && m_IntoStateFunction != string.Empty)
		{
			// While m_FuckingJump is set, the enter message is held back and sent later from
			// OnStateUpdate.
			if(m_Ower!=null && !m_Ower.m_FuckingJump)
			{
				animator.SendMessage(m_IntoStateFunction);
			}
		}
       

	}

	// OnStateUpdate is called on each Update frame between OnStateEnter and OnStateExit callbacks
	override public void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) 
	{
		// Delayed enter message goes out at 55% of the state and the flag is cleared, so it fires
		// once.
		if(stateInfo.normalizedTime >=0.55 && m_Ower!=null && m_Ower.m_FuckingJump)
		{
			animator.SendMessage(m_IntoStateFunction);
			m_Ower.m_FuckingJump = false;
		}
        
	}

	// OnStateExit is called before OnStateExit is called on any state inside this state machine
	override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) 
	{    
		if(m_Enable)
			{	
				if(m_ExitStateFunction != null && m_ExitStateFunction != string.Empty)
				{		
					animator.SendMessage(m_ExitStateFunction);
				}
                m_Enable = false;
			}
       
	}
}
