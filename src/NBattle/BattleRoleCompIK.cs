using System;
using FairyGUI;
using NBattle.NEquipment;
using NCamera;
using RootMotion.FinalIK;
using UnityEngine;

namespace NBattle
{
    /// <summary>
    /// The character's gun IK and scope. It holds the FBBIK and AimIK solvers and hands them to the
    /// held gun's recoil IK; enabled is the IK layer switch. The scope (mirror) opens over the aim
    /// schedule's time, narrowing the main camera to its field of view, and the HUD's scope
    /// controller shows it.
    /// </summary>
    public class BattleRoleCompIK : MonoBehaviour
    {
        [SerializeField]
        FullBodyBipedIK m_FullBodyBipedIK;
        [SerializeField]
        AimIK m_AimIK;
        [SerializeField]
        AimSchedule m_AimSchedule = new AimSchedule();

        [NonSerialized]
        SceneObjectCharacter m_Owner;
        [NonSerialized]
        Controller m_OCMirrorController;
        [NonSerialized]
        PartSighting m_CurSighting;
        [NonSerialized]
        float m_NormalFieldOfView;
        [NonSerialized]
        float m_MirrorTime;

        public FullBodyBipedIK FullBodyBipedIK { get { return m_FullBodyBipedIK; } }
        public AimIK AimIK { get { return m_AimIK; } }
        public WeaponGun CurWeapon { get; private set; }
        /// <summary>The scope is opening or open.</summary>
        public bool mOpenMirrorState { get; private set; }
        /// <summary>The scope is fully open.</summary>
        public bool MirrorState { get; private set; }
        /// <summary>The gun is raised for auto fire; stance changes wait for it.</summary>
        public bool AutoFireState { get; private set; }
        /// <summary>The camera the player looks through.</summary>
        public Camera CurCamera { get { return BattleMainCamera.inst.Camera; } }

        public void Init(SceneObjectCharacter owner)
        {
            m_Owner = owner;
        }

        public void SetOCMirrorController(Controller controller)
        {
            m_OCMirrorController = controller;
        }

        /// <summary>Opens the scope, or closes it when it is open.</summary>
        public void OCMirror()
        {
            if (mOpenMirrorState)
            {
                CloseMirror();
                return;
            }
            mOpenMirrorState = true;
            m_MirrorTime = 0f;
            m_NormalFieldOfView = CurCamera.fieldOfView;
            ShowMirror(1);
        }

        public void CloseMirror(Action onClosed = null)
        {
            if (mOpenMirrorState)
            {
                mOpenMirrorState = false;
                MirrorState = false;
                CurCamera.fieldOfView = m_NormalFieldOfView;
                ShowMirror(0);
            }
            if (onClosed != null)
            {
                onClosed();
            }
        }

        void ShowMirror(int page)
        {
            if (m_OCMirrorController != null && m_Owner.IsLocalRole)
            {
                m_OCMirrorController.selectedIndex = page;
            }
        }

        public void OnLateUpdate(float deltaTime)
        {
            if (!mOpenMirrorState || MirrorState)
            {
                return;
            }
            m_MirrorTime += deltaTime;
            float t = Mathf.Clamp01(m_MirrorTime / m_AimSchedule.AimTime);
            CurCamera.fieldOfView = Mathf.Lerp(m_NormalFieldOfView, m_AimSchedule.AimFieldOfView, t);
            MirrorState = t >= 1f;
        }

        public void AimAt()
        {
            AutoFireState = true;
        }

        public void UnAimAt()
        {
            AutoFireState = false;
        }

        /// <summary>IK off while the hands hold the gun in an animation.</summary>
        public void HoldGun(bool closeMirror)
        {
            enabled = false;
            if (closeMirror)
            {
                CloseMirror();
            }
        }

        /// <summary>IK off while the gun is reloaded or bolted.</summary>
        public void Reload(bool closeMirror)
        {
            HoldGun(closeMirror);
        }

        /// <summary>The gun in hand changed: its recoil IK takes over the solvers.</summary>
        public void SwichWeapon(WeaponGun gun)
        {
            if (CurWeapon != null)
            {
                CurWeapon.FireCompIK.OnDestroy();
            }
            CurWeapon = gun;
            gun.FireCompIK.Init(m_Owner);
            SwichPart(gun);
        }

        /// <summary>The parts of a gun changed: the sight of the gun in hand is looked up again.</summary>
        public void SwichPart(WeaponGun gun)
        {
            if (gun == CurWeapon)
            {
                m_CurSighting = gun.GetPart<PartSighting>(WeaponGunPart.ePartType.UpperRail);
            }
        }

        public PartSighting getCurWeaponSighting()
        {
            return m_CurSighting;
        }

        public PartSighting.eSightType getCurWeaponSightingType()
        {
            return m_CurSighting != null ? m_CurSighting.SightType : PartSighting.eSightType.None;
        }
    }
}
