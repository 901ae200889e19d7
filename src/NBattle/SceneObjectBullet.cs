using UnityEngine;
using NNetLogic;
using WelvoLor;

namespace NBattle
{
    /// <summary>
    /// A pooled bullet. It flies from the fire point at m_speed, under gravity and drag when its
    /// zeroing config opens them, testing each step of the way for a hit. The first hit shows the
    /// hit effect; when this client reports the shot (ownerIsAI: its own shot, or a shot at the
    /// local player) the hit goes to the server. It returns to the pool after the hit or when its
    /// life (ms) is over.
    /// </summary>
    [RequireComponent(typeof(Rigidbody))]
    public class SceneObjectBullet : SceneObject
    {
        /// <summary>The id of the last shot asked of the server; it grows by 100 a shot.</summary>
        public static int bulletID;

        static readonly Vector3 s_Gravity = new Vector3(0f, -9.81f, 0f);

        [System.NonSerialized]
        public ObjectID shooter;
        [System.NonSerialized]
        public int shootid;
        [System.NonSerialized]
        public Vector3 shooterPos;
        [System.NonSerialized]
        public int weaponid;
        [System.NonSerialized]
        public bool ownerIsAI;
        [System.NonSerialized]
        public bool ownerIsLocalRole;

        public float m_speed = 300f;
        public float m_lifecycle = 2000f;
        public float m_intersection1 = 100f;
        public int m_openGravity;
        public int m_openDarg;
        public float m_drag;

        Rigidbody m_Body;
        float m_Life;

        protected override void OnSelfInit()
        {
            base.OnSelfInit();
            m_Body = GetComponent<Rigidbody>();
            m_Body.isKinematic = true;
        }

        public void Shoot(Vector3 firePoint, Vector3 dir, bool mirror)
        {
            transform.position = firePoint;
            transform.rotation = Quaternion.LookRotation(dir);
            m_Body.velocity = dir.normalized * m_speed;
            m_Life = m_lifecycle;
            BulletSwish swish = GetComponentInChildren<BulletSwish>();
            if (swish != null)
            {
                swish.OnShoot();
            }
        }

        void FixedUpdate()
        {
            float deltaTime = Time.fixedDeltaTime;
            Vector3 velocity = m_Body.velocity;
            if (m_openGravity != 0)
            {
                velocity += s_Gravity * deltaTime;
            }
            if (m_openDarg != 0)
            {
                velocity *= Mathf.Max(0f, 1f - m_drag * deltaTime);
            }
            m_Body.velocity = velocity;

            // The local player's own colliders are left out of its bullets' tests.
            int mask = SceneObjectManager.IsLocalPlayer(shooter) ? Helper.BulletLayerMask.value : Helper.AIBulletLayerMask;
            RaycastHit hit;
            if (Physics.Raycast(transform.position, velocity, out hit, velocity.magnitude * deltaTime, mask, QueryTriggerInteraction.Ignore))
            {
                Hit(hit);
                return;
            }
            transform.position += velocity * deltaTime;
            m_Life -= deltaTime * 1000f;
            if (m_Life <= 0f)
            {
                BackAsset();
            }
        }

        void Hit(RaycastHit hit)
        {
            transform.position = hit.point;
            string tag = hit.collider.tag;
            BulletManager.OnBulletHit(hit.collider, tag, hit.point, hit.normal);
            bool localShot = SceneObjectManager.IsLocalPlayer(shooter);
            SceneObjectCharacter target = SceneObjectManager.CollierToRole(hit.collider);
            if (ownerIsAI && target != null)
            {
                if (localShot)
                {
                    MsgBattleFight.RequestShootHit(shootid, target.Ident, tag, hit.point, hit.normal, shooterPos, weaponid);
                }
                else
                {
                    MsgBattleFight.AIRequestShootHit(shooter, shootid, target.Ident, tag, hit.point, hit.normal, shooterPos, weaponid);
                }
            }
            TeachDuemmyTrigger dummy = hit.collider.GetComponent<TeachDuemmyTrigger>();
            if (localShot && dummy != null)
            {
                dummy.RequestBeHit();
            }
            BackAsset();
        }
    }
}
