using UnityEngine;
using NConfig;

/// <summary>
/// A bomb of the bombing zone: it falls from the point it is dropped at onto the scene below,
/// blows up there with the bomb sound and hides, free for the pool again.
/// </summary>
public class SceneObjectBomb : MonoBehaviour
{
    const float Gravity = 9.81f;

    float m_GroundY;
    float m_Speed;

    public void Bomb(Vector3 point, int radius)
    {
        m_GroundY = 0f;
        if (Physics.Raycast(point, Vector3.down, out Helper.RaycastHit, float.PositiveInfinity, Helper.LayerMaskScene))
        {
            m_GroundY = Helper.RaycastHit.point.y;
        }
        m_Speed = 0f;
        transform.position = point;
        gameObject.SetActive(true);
    }

    void Update()
    {
        m_Speed += Gravity * Time.deltaTime;
        Vector3 position = transform.position;
        position.y -= m_Speed * Time.deltaTime;
        if (position.y <= m_GroundY)
        {
            position.y = m_GroundY;
            Helper.PlayeSelfSound(ConfigReader.AssetID.BombAudio, position, false);
            gameObject.SetActive(false);
        }
        transform.position = position;
    }
}
