/*
 * Supply plane that flies in a straight line at constant speed and calls BackAsset once far enough
 * away. TakeOff faces it toward endTarget and registers OnFixedUpdate, which moves it speed *
 * FixedUpdateInterval / 1000 per step.
 */
using NFramework;
using UnityEngine;

public class SceneObjectSupplyPlane : NBattle.SceneObject {
    #region PRIVATE_UNSERIALIZABLE
    [System.NonSerialized]
    private Vector3 m_Dir;
    [System.NonSerialized]
    private Vector3 m_EndTarget;
    [System.NonSerialized]
    private bool m_TakeOff;
    #endregion

    public void TakeOff(Vector3 endTarget,  float speed) {
        m_TakeOff = true;
        m_EndTarget = endTarget;
        m_Dir = (endTarget - this.transform.position).normalized;
        this.transform.rotation = Quaternion.LookRotation(m_Dir);
        m_Dir = m_Dir * speed;
        TimeManager.AddFixedUpdate(OnFixedUpdate);
    }

    /// <summary>
    /// fixed update.
    /// </summary>
    /// <param name="deltaTime"></param>
    public override void OnFixedUpdate(float deltaTime) {
        if (this.m_TakeOff) {
            Vector3 fMove=m_Dir *Helper.FixedUpdateInterval/1000f;
            this.transform.position += fMove;
        
            // Removal depends on distance from the point (0,400,0) exceeding 1800, not on reaching
            // endTarget.
            if (Vector3.Distance(new Vector3(0, 400, 0), this.transform.position) > 1800)
            {
                this.m_TakeOff = false;
                BackAsset();
            }
        }
    }
}
