/*
 * Places a hint image at a target position, rotates it by the angle Math3d computes between the
 * screen-centered image position and the target, and tweens it toward 1.5 times the target
 * coordinates.
 */
using DG.Tweening;
using FairyGUI;
using NUIExport.funcBag;
using UnityEngine;

namespace SelleRia
{
    public class UITool
    {
        public static Tween BtnFingerTween(GImage gimage,Vector2 uiTargetPos)
        {
            Tween tween = null;

            GComponent screenRoot = GRoot.inst;
            Vector2 screenCenter = new Vector2(
                (int)((screenRoot.width - gimage.width) / 2),
                (int)((screenRoot.height - gimage.height) / 2)
            );

            // 计算角度
            float angle = Math3d.Vector2Angle(screenCenter, uiTargetPos);

            // 设置初始位置（直接放到最终位置）
            gimage.SetXY(uiTargetPos.x, uiTargetPos.y);
            gimage.rotation = angle;

            // 播放“方向提示式”动画
            tween = gimage.TweenMove(uiTargetPos*1.5f, 0.5f)
                .OnComplete(() => gimage.TweenMove(uiTargetPos, 0.5f));

            // A value of -1 makes DOTween loop indefinitely.
            tween.SetLoops(-1);
            return tween;
        }

    }
}
