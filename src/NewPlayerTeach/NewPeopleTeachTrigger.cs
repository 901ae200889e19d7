/*
 * Drives two tutorial steps, "PlayerMove" and "PlayerRotation", on the object it is attached to.
 * Init copies the teach step, guide arrow and tips UI from a UI_BattleNewPlayerTeach, then
 * registers enter and leave listeners for both steps. Each enter listener shows a prompt, captures
 * a reference position or facing, and sets T_shouldDoTeachName. Update reads that name every frame
 * to pick which completion check to run. When a check passes, it clears the name so the check
 * stops, and shows a prompt whose click callback reports success to TeachManager.
 */
using UnityEngine;
using NFramework;
using WelvoLor;
using System;
using System.Collections.Generic;
using NUIExport.basic;

namespace NewPlayerTeach
{
    public class NewPeopleTeachTrigger : MonoBehaviour
    {
        UI_BattleNewPlayerTeach t_BattleNewPlayer;

        //移动教学目标参照点
        private Vector3 T_MoveTargetPoint;
        /// <summary>
        /// Despite the name, this holds the facing direction captured when the rotation step
        /// starts, not a position.
        /// </summary>
        private Vector3 T_RotationPoint;
        //教学控制模块
        TeachStepBase newT_Teach;
        //代理 响应 玩家完成 移动教学 事件
        Action OnTeachResponse;
        GameObject T_arrowGuide;
        /// <summary>
        /// Chooses which check Update runs; null or empty means no check.
        /// </summary>
        string T_shouldDoTeachName;

        UI_Teacher_tips ui_Teeacher_tips;

        /// <summary>
        /// No check runs until Init has assigned newT_Teach, even if a name is set.
        /// </summary>
        private void Update()
        {
            if(newT_Teach != null)
            {
                switch (T_shouldDoTeachName)
                {
                    case "PlayerMove":
                        MoveTeachCompleteOnResponse();
                        break;
                    case "PlayerRotation":
                        RotationTeachCompleteOnResponse();
                        break;
                    default:
                        break;
                }

            }
            
        }


        /// <summary>
        /// 由两个入口初始化(第一个是在主城的场景触发器入口) 第二个是 在 新手教学 静态入口 的时候 初始化
        /// </summary>
        public void Init(UI_BattleNewPlayerTeach t_BattleNewPlayer)
        {
            this.t_BattleNewPlayer = t_BattleNewPlayer;
            newT_Teach = t_BattleNewPlayer.newT_Teach;
            T_arrowGuide = t_BattleNewPlayer.T_guideArrow;
            this.ui_Teeacher_tips = t_BattleNewPlayer.ui_Teeacher_tips;



            
            // The listeners are registered against newT_Teach, so it has to be assigned, as done
            // above, before these calls.
            InitMoveTeachTargetPoint();
            InitRotationTeachTargetPoint();
        }

        /// <summary>
        /// 初始化 移动教学的 参照点
        /// </summary>
        private void InitMoveTeachTargetPoint()
        {
            NFramework.TeachManager.AddTeachListener("PlayerMove", TeachEventType.EnterOnceTrigger, newT_Teach, () =>
            {
                UITeach_Sheld.UI_TeachGuideShow(ui_Teeacher_tips, new List<string>() { "移动教学 开始!" }, null, "PlayerMove", true,ShowUITextType.TypingEffectShow);

                // The target is 10 units along world +z from where the object stands when the step
                // is entered, not along its own facing; from (1,0,2) the target is (1,0,12).
                Vector3 T_Target = this.transform.position;//拿到当前起始点
                T_Target.z += 10;
                T_MoveTargetPoint = T_Target;

                UITeach_Sheld.ReFreshGuideArrow(T_arrowGuide, T_MoveTargetPoint);//刷新指引箭头方向

                // Set last, so Update starts checking only once the target and arrow are ready.
                T_shouldDoTeachName = "PlayerMove";
            });

            NFramework.TeachManager.AddTeachListener("PlayerMove", TeachEventType.LeaveOnceTrigger, newT_Teach, () =>
            {
                // Runs when the move step is left, so the arrow stays visible for the whole step.
                UITeach_Sheld.HidGuideArrow(T_arrowGuide);//关闭指引箭头

                LogManager.LogWarningFormat("Move Teach Do Over ");
            });
        }

        /// <summary>
        /// 初始化 转向教学的 参照点
        /// </summary>
        private void InitRotationTeachTargetPoint()
        {
            NFramework.TeachManager.AddTeachListener("PlayerRotation", TeachEventType.EnterOnceTrigger, newT_Teach, () =>
            {
                UITeach_Sheld.UI_TeachGuideShow(ui_Teeacher_tips, new List<string>() { "转向教学 开始!" }, null, "PlayerRotation", true, ShowUITextType.TypingEffectShow);

                // The facing at step entry is the baseline that later turns are measured against.
                Vector3 T_Target = this.transform.forward;//拿到当前朝向
                T_RotationPoint = T_Target;

                T_shouldDoTeachName = "PlayerRotation";

            });

            NFramework.TeachManager.AddTeachListener("PlayerRotation", TeachEventType.LeaveOnceTrigger, newT_Teach, () =>
            {
                LogManager.LogWarningFormat("PlayerRotation Do Over ");
            });
        }

        /// <summary>
        /// (移动教学) 完成结果 响应参照点(当前玩家的位置与参照点 小于 指定数值的时候响应) 进行下一步的教学(这个只是进行移动时的 移动教学判定,不需要切换逻辑)
        /// </summary>
        private void MoveTeachCompleteOnResponse()
        {
            // Passes once the object is within 0.5 units of the target, for example at (1,0,11.6)
            // against a target of (1,0,12).
            if (Vector3.Distance(T_MoveTargetPoint, this.transform.position) < 0.5f)
            {
                UITeach_Sheld.UI_TeachGuideShow(ui_Teeacher_tips, new List<string>() { "移动教学成功,点击继续 进行下一步教学!" }, () => 
                {
                    NFramework.TeachManager.RequestChildTeachResult("PlayerMove", true);
                }, "PlayerMove", true, ShowUITextType.TypingEffectShow);
                // Cleared at once so the success prompt is shown only one time; the result reaches
                // TeachManager only when the player clicks the prompt.
                T_shouldDoTeachName = string.Empty;
            }
        }

        /// <summary>
        /// (转向教学) 完成结果 响应参照点(当前玩家的朝向与参照朝向夹角 大于等于 指定数值的时候响应) 进行下一步的教学(这个只是进行移动时的 转向教学判定,不需要切换逻辑)
        /// </summary>
        private void RotationTeachCompleteOnResponse()
        {
            // Vector3.Angle returns an unsigned angle from 0 to 180, so turning either way counts.
            // Against a baseline of (0,0,1), a facing of (1,0,1) is 45° and fails, while (1,0,0)
            // is 90° and passes.
            if (Vector3.Angle(T_RotationPoint, this.transform.forward)  >= 60f)
            {
                UITeach_Sheld.UI_TeachGuideShow(ui_Teeacher_tips, new List<string>() { "转向教学成功,点击继续 进行下一步教学!" },() =>
                {
                    NFramework.TeachManager.RequestChildTeachResult("PlayerRotation", true);
                    // Disabling the component stops Update, so no further checks run after the
                    // rotation step.
                    this.enabled = false;

                }, "PlayerRotation", true, ShowUITextType.TypingEffectShow);
                T_shouldDoTeachName = string.Empty;
            }
        }
    }


}
