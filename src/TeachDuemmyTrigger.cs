/*
 * A scene object for a hit-count tutorial step. InitDuemmyTrigger places it near the local player,
 * facing them, and stores the hit count and the teach name. RequestBeHit counts each hit down; at
 * zero or below, the object raises TeachBtnEvent with the teach name one time.
 */
using UnityEngine;
using NFramework;
using NBattle;

public class TeachDuemmyTrigger : SceneObject
{
    int beHit = 0;
    string curTeachName;

    Vector3 StartPos;


    public void InitDuemmyTrigger(int BeHitCount , string curTeachName)
    {
        beHit = BeHitCount;
        this.curTeachName = curTeachName;


        SceneObjectCharacter s_playEr = SceneObjectManager.LocalPlayer;//拿到玩家本体,计算自身位置

        Vector3 localPlayerPos = s_playEr.transform.position;
        localPlayerPos.y += 0.8f;//这里稍微抬一下点,否则初始位置会非常近的(与质心保持0.8的上方位移)
        // The offsets are along world axes, not the player's facing: a player at (0,0,0) puts the
        // object at (0,0.8,5).
        localPlayerPos.z += 5;//Z轴+5


        this.transform.position = localPlayerPos;//计算位置
        //教学stand位置朝向设定为 local玩家的朝向(控制教学Stand朝向)
        this.transform.LookAt(s_playEr.transform);//给他设置为面向主角(执行后Y会被修改)

        //强制将 X、Z 轴置为 0(因为面向主角后会产生倾斜)
        this.transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);

        StartPos = this.transform.position;
    }

    public void RequestBeHit()
    {
        beHit--;
        // Uses <= rather than ==, so a starting count of 0 or less completes on the first hit.
        if(beHit <= 0)
        {
            OnResponseTeachComplete();
        }
    }
    private void OnResponseTeachComplete()
    {
        if (!string.IsNullOrEmpty(curTeachName))
        {
            NEventSystem.UI.Trigger(EventKeyUI.TeachBtnEvent, curTeachName);
            // Clearing the name makes any further hits raise no event.
            curTeachName = string.Empty;
        }
    }

}
