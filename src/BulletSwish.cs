/*
 * Plays a bullet's fly-by sound once per enable, only for bullets not fired by the local role,
 * when the listener is near the bullet or near its flight line. OnShoot makes an immediate check
 * when the bullet is fired. Update keeps checking each frame until one of the two paths sets flag,
 * and OnEnable clears flag so the bullet can play again after being re-enabled.
 */
using UnityEngine;
using NBattle;
using NFramework;

public class BulletSwish : MonoBehaviour
{
    public AudioSource target;
  
    static public  AudioListener listener
    {
        get
        {
            return AudioManager.AudioListener;
        }
    }
    /// <summary>
    /// Set once the sound has played or been ruled out; Update does nothing while it is true.
    /// </summary>
    private bool flag = false;
    SceneObjectBullet bullet;
    public float distance = 5;
    void Awake()
    {
        bullet = GetComponentInParent<SceneObjectBullet>();
    }
    void OnEnable()
    {
        flag = false;
    }

    public void OnShoot()
    {
        if(bullet.ownerIsLocalRole)
        {
            flag = true;
            return;
        }
        var rigid = bullet.GetComponent<Rigidbody>();
        // A negative dot product means the velocity points away from the listener; in every other
        // case OnShoot leaves flag clear for Update to decide.
        if (Vector3.Dot(rigid.velocity, listener.transform.position - bullet.transform.position) < 0)
        {
            var dist = Vector3.Distance(transform.position, listener.transform.position);
            if (dist < distance)
            {
                target.Play();
                flag = true;
            }
            else
            {
                flag = true;
            }
        }
    }

    void Update()
    {
        if (flag)
            return;
        if (bullet.ownerIsLocalRole)
        {
            flag = true;
            return;
        }
        bool harit = false;
        var dist = Vector3.Distance(transform.position, listener.transform.position);
        if (!harit&&dist < distance)
        {
            harit = true;
        }
         
         if (!harit)
        {
            var rigid = bullet.GetComponent<Rigidbody>();
            if (Vector3.Dot(rigid.velocity, listener.transform.position - bullet.transform.position) < 0)
            {
                Debug.DrawLine(bullet.transform.position, listener.transform.position, Color.red, 5f);

                var n = rigid.velocity.normalized;
                // Projects the listener onto the line through the bullet along its velocity; for
                // example, with n = (1,0,0), the bullet at the origin and the listener at
                // (-3,2,0), p is (-3,0,0), 2 units from the listener.
                var p = Vector3.Dot(n, listener.transform.position - bullet.transform.position) * n + bullet.transform.position;
                if (distance > Vector3.Distance(p, listener.transform.position))
                {
                    harit = true;
                }
                else
                {
                    flag = true;
                    return;
                }
            }
        }
        if (harit)
        {
            flag = true;
            target.Play();
            return;
        }
    }
}
