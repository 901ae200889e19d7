/*
 * Spawns bullets and impact effects in battle. DoShootBullet takes a bullet object from the asset
 * manager and stamps it with shooter, shot and weapon identity. It then optionally overrides the
 * flight parameters from a config table, picks a physics layer by whether the shooter is the local
 * role, activates the bullet and fires it. ShootBullet and AIShootBullet differ only in the value
 * they pass as ownerIsAI. OnBulletHit places a hit effect chosen by the collider's tag. CreateInst
 * must run before Start, because Start writes through the static instance.
 */
using UnityEngine;
using WelvoLor;
using NFramework;
using NConfig;
using Cfg;
using NShadowTrace;

namespace NBattle
{
    class Bullet
    {
        public int shootid;
        public FVector3 originPosition;
        public FVector3 originForward;
        public FInt flyDistance;
        public int shooter;
        public bool reportHit;
    }

    public class BulletManager
    {
        /// <summary>
        /// ReleaseInst sets this back to null, after which Start throws until CreateInst runs
        /// again.
        /// </summary>
        static BulletManager inst = null;

        bool m_Start;

        private BulletManager()
        {

        }

        public static void CreateInst()
        {
            inst = new BulletManager();
        }

        public static void ReleaseInst()
        {
            inst = null;
        }

        public static void Init()
        {

        }

        public static void Start()
        {
            inst.m_Start = true;
        }

        public static void DoShootBullet(SceneObjectCharacter owner, bool ownerIsAI, NEquipment.WeaponGun gun, int shootid,
            int bulletConfig, Vector3 firePoint, Vector3 bulletForward, bool mirrorState)
        {
            SceneObjectBullet bullet_inst = NFramework.AssetManager.ApplyAsset(NFramework.AssetManager.EAssetUsage.Battle,
                 NConfig.ConfigReader.AssetID.Bullet).GetComponent<SceneObjectBullet>();

            bullet_inst.shooter = owner.Ident;
            bullet_inst.shootid = shootid;
            bullet_inst.shooterPos = owner.Position;
            bullet_inst.weaponid = gun.ItemTemplateID;
            bullet_inst.ownerIsAI = ownerIsAI;
            bullet_inst.ownerIsLocalRole = owner.IsLocalRole;
            //调试用,如果配置有就替换
            if (NConfig.ReturntozeroReader.Zero.ContainsKey(bulletConfig))
            {
                var temp = NConfig.ReturntozeroReader.Zero[bulletConfig];

                bullet_inst.m_speed = temp.Speed;
                bullet_inst.m_lifecycle = temp.Lifecycle;
                bullet_inst.m_intersection1 = temp.Zero1;
                bullet_inst.m_openGravity = temp.OpenGravity;
                bullet_inst.m_openDarg = temp.OpenDarg;
                // The table stores drag scaled by 1000, so a Drag of 50 becomes 0.05.
                bullet_inst.m_drag = temp.Drag / 1000f;
                bullet_inst.ownerIsLocalRole = owner.IsLocalRole;
            }

            if (!owner.IsLocalRole)
            {
                // These layer names must exist in the project's layer settings, since NameToLayer
                // returns -1 for an unknown name.
                bullet_inst.gameObject.layer = LayerMask.NameToLayer("RemoteBullet");
            }
            else
            {
                bullet_inst.gameObject.layer = LayerMask.NameToLayer("LocalRoleBullet");
            }

            bullet_inst.gameObject.SetActive(true);

            bullet_inst.Shoot(firePoint, bulletForward, mirrorState);
        }

        //本地shoot及本地估算的bullet
        public static void ShootBullet(SceneObjectCharacter owner, NEquipment.WeaponGun gun, int shootid,
            int bulletConfig, Vector3 firePoint, Vector3 bulletForward, bool mirrorState)
        {
            // The owner's IsLocalRole value is what reaches DoShootBullet as ownerIsAI.
            DoShootBullet(owner, owner.IsLocalRole, gun, shootid, bulletConfig, firePoint, bulletForward, mirrorState);
        }

        //来自shootfire的bullet（服务器可能是AI或者其他player）
        public static void AIShootBullet(SceneObjectCharacter owner, ObjectID target, NEquipment.WeaponGun gun, int shootid,
            int bulletConfig, Vector3 firePoint, Vector3 bulletForward, bool mirrorState)
         {
            // Here ownerIsAI is true when the given target is the local player, as
            // SceneObjectManager.IsLocalPlayer reports.
            DoShootBullet(owner, SceneObjectManager.IsLocalPlayer(target), gun, shootid, bulletConfig, firePoint, bulletForward, mirrorState);
        }

        public static void OnBulletHit(Collider hit, string hitTag, Vector3 hitPoint, Vector3 hitNormal)
        {
            // Tags absent from the hit-effect table spawn nothing. For a known tag, the effect's
            // forward axis is turned along the surface normal at the hit point.
            if (NConfig.HitEffectReader.Hit.ContainsKey(hitTag))
            {
                var sthit = NConfig.HitEffectReader.Hit[hitTag];
                GameObject hiteffect = NFramework.AssetManager.ApplyAsset(NFramework.AssetManager.EAssetUsage.Battle, sthit.Gun).gameObject;
                if (hiteffect)
                {
                    hiteffect.transform.position = hitPoint;
                    hiteffect.transform.rotation = Quaternion.LookRotation(hitNormal);
                    hiteffect.SetActive(true);
                }
            }
        }

        static void OnFixedUpdate(float deltaTime)
        {
        }
    }
}
