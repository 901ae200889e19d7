/*
 * Drives the battle HUD crosshair: which crosshair page is shown and how far its pieces sit from
 * their rest positions. Init binds a character and hooks its part install and remove events, so
 * attachments can scale the spread. SwitchWeaponState picks a controller page from the held gun.
 * SwitchSightState and SetOnceSightState load ranges and speeds for the current posture from the
 * gun's sight config, and FireExpand pushes the pieces outward. OnUpdate eases the offset toward
 * the resting range each frame, and SetPosition moves every piece of the current page along its
 * fixed direction; Setup_AfterAdd must have recorded those pieces first.
 */
using System;
using System.Collections.Generic;
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;
using NConfig;
using NBattle;
using NBattle.NEquipment;
using NToolset;

namespace NUIExport.hudBattlePVP1
{
    public class UI_Sight : GComponent
    {
        public enum eWeaponState
        {
            None,
            Gun,
            Grenade,
        }

        public enum eSightState
        {
            Normal,
            Move,
            Jump,
        }

        public FairyGUI.Controller m_c1;
        public UI_Sight_AR m_AR;
        public GComponent m_Pistol;
        public UI_Sight_shotgun m_Shotgun;
        public const string URL = "ui://d39c1qv4i7d35n";

        /// <summary>
        /// Set only by the first Init call; a later Init on another instance keeps the earlier one.
        /// </summary>
        public static UI_Sight Inst { get; private set; }

        public eWeaponState WeaponState { get; private set; }

        public eSightState SightState { get; private set; }

        /// <summary>
        /// false:机瞄 true:镜瞄
        /// </summary>
        public bool AimState { get; private set; }

        public SceneObjectCharacter Target { get; private set; }

        public int SelectedIndex
        {
            get
            {
                return m_c1.selectedIndex;
            }
        }

        /// <summary>
        /// Resting offset while AimState is false; Reset snaps pieces to this value regardless of
        /// AimState.
        /// </summary>
        private float mInitRange;

        /// <summary>
        /// Resting offset while AimState is true.
        /// </summary>
        private float mAimRange;

        /// <summary>
        /// The per-shot push in FireExpand comes from mExpandRange; mMaxExpandRange is the headroom
        /// above the resting range. Both are scaled by mCrossReduce when used.
        /// </summary>
        private float mExpandRange;

        private float mMaxExpandRange;

        /// <summary>
        /// Blend rates per second for OnUpdate: mExpandVeloc applies when the target range grew,
        /// mCollapseVeloc when it shrank or stayed the same.
        /// </summary>
        private float mExpandVeloc;

        private float mCollapseVeloc;

        /// <summary>
        /// Keyed by m_c1 page index (2, 3 and 4, filled in Setup_AfterAdd); other pages such as 0
        /// and 5 have no movable pieces.
        /// </summary>
        private Dictionary<int, List<SightSchedule>> mSightMap = new Dictionary<int, List<SightSchedule>>();

        /// <summary>
        /// Factor in 0 to 1 computed by SwitchPart; 1 leaves ranges unscaled.
        /// </summary>
        private float mCrossReduce = 1f;

        private Action<float> mCurAction;

        /// <summary>
        /// Seconds since the easing last restarted; SetAimState, SetOnceSightState and FireExpand
        /// zero it.
        /// </summary>
        private float mAccTime;

        private float mCurOffset;

        private float mExpandOffset;

        /// <summary>
        /// Moving end point that itself slides from mPreInitRange to the current resting range.
        /// </summary>
        private float mExpandEndPos;

        /// <summary>
        /// Resting range before the last change; OnUpdate compares it with the current one to pick
        /// the expand or collapse rate.
        /// </summary>
        private float mPreInitRange;

        public void Init(SceneObjectCharacter target)
        {
            if (Inst == null)
            {
                Inst = this;
            }
            Target = target;
            // Removing before adding keeps SwitchPart subscribed once, even if Init runs again for
            // the same character.
            Target.onInstallPart -= SwitchPart;
            Target.onInstallPart += SwitchPart;
            Target.onRemovePart -= SwitchPart;
            Target.onRemovePart += SwitchPart;
            // SwitchWeaponState(None) shows page 0 and resets it. SwitchSightState(Normal) then
            // returns early, because the weapon state is not Gun.
            SwitchWeaponState(eWeaponState.None);
            SwitchSightState(eSightState.Normal);
        }

        /// <summary>
        /// Snaps the current page's pieces to mInitRange with no easing.
        /// </summary>
        private void Reset()
        {
            List<SightSchedule> schedulList;
            if (mSightMap.TryGetValue(SelectedIndex, out schedulList))
            {
                for (int i = 0; i < schedulList.Count; i++)
                {
                    schedulList[i].go.position = schedulList[i].InitPos + mInitRange * schedulList[i].dir;
                }
            }
            mCurAction = null;
        }

        /// <summary>
        /// Restarts the easing from the current offset and remembers the old aim mode's range, so
        /// OnUpdate blends toward the new mode's range.
        /// </summary>
        public void SetAimState(bool state)
        {
            mAccTime = 0f;
            mExpandOffset = mCurOffset;
            mPreInitRange = AimState ? mAimRange : mInitRange;
            AimState = state;
        }

        public void SwitchWeaponState(eWeaponState state)
        {
            if (Target == null)
            {
                return;
            }

            // Re-selecting Gun is always processed, so a gun swap refreshes the page; any other
            // unchanged state returns early.
            if (WeaponState != eWeaponState.Gun && WeaponState == state)
            {
                return;
            }

            WeaponState = state;
            switch (state)
            {
                case eWeaponState.None:
                    {
                        m_c1.selectedIndex = 0;
                    }
                    break;

                case eWeaponState.Gun:
                    {
                        if (Target.m_CompEquip.CurWeapon != null)
                        {
                            var weaponGun = Target.m_CompEquip.CurWeapon as WeaponGun;
                            if (weaponGun)
                            {

                                var weaponTemplate = weaponGun.GetIComponent<NConfig.Item.Types.StGunWeapon>();
                                if (weaponTemplate != null)
                                {
                                    // Type 1 shows page 2 and type 5 shows page 4; every other
                                    // type shows page 3, which matches the keys in mSightMap. If
                                    // the weapon isn't a WeaponGun or has no config, the page
                                    // stays as it was.
                                    switch (weaponTemplate.GunWeaponType)
                                    {
                                        case 1:
                                            m_c1.selectedIndex = 2;
                                            break;
                                        case 5:
                                            m_c1.selectedIndex = 4;
                                            break;
                                        default:
                                            m_c1.selectedIndex = 3;
                                            break;
                                    }
                                }
                            }
                        }
                    }
                    break;

                case eWeaponState.Grenade:
                    {
                        m_c1.selectedIndex = 5;
                    }
                    break;

            }

            // Reset runs after every accepted switch, so the new page starts at mInitRange.
            Reset();
        }

        public void SetOnceSightState()
        {
            // Without a held gun, the previously loaded values stay in force.
            if (Target == null || WeaponState != eWeaponState.Gun)
            {
                return;
            }

            var weapon = Target.m_CompEquip.CurWeapon as WeaponGun;
            if (weapon == null)
            {
                return;
            }
            var sightTemplate = weapon.GetIComponent<NConfig.GunSightAim.Types.StSightUI>();

            mAccTime = 0f;
            mExpandOffset = mCurOffset;
            // The old range is captured before the switch below overwrites the ranges, so the
            // easing runs from the old posture's range to the new one.
            mPreInitRange = AimState ? mAimRange : mInitRange;
            switch (SightState)
            {
                case eSightState.Normal:
                    {
                        mInitRange = sightTemplate.InitRange;
                        mAimRange = sightTemplate.AimRange;
                        mExpandRange = sightTemplate.ExpandRange;
                        mMaxExpandRange = sightTemplate.MaxExpandRange;
                        // Config speeds are scaled by 0.0001. For example, 5000 gives 0.5, so the
                        // blend completes after 2 seconds.
                        mExpandVeloc = sightTemplate.ExpandVeloc * 0.0001f;
                        mCollapseVeloc = sightTemplate.CollapseVeloc * 0.0001f;
                    }
                    break;

                case eSightState.Move:
                    {
                        // Only the Move and Jump resting ranges are multiplied by mCrossReduce;
                        // Normal's are used as configured.
                        mInitRange = sightTemplate.MoveInitRange * mCrossReduce;
                        mAimRange = sightTemplate.MoveAimRange;
                        mExpandRange = sightTemplate.MoveExpandRange;
                        mMaxExpandRange = sightTemplate.MoveMaxExpandRange;
                        mExpandVeloc = sightTemplate.MoveExpandVeloc * 0.0001f;
                        mCollapseVeloc = sightTemplate.MoveCollapseVeloc * 0.0001f;
                    }
                    break;

                case eSightState.Jump:
                    {
                        mInitRange = sightTemplate.JumpInitRange * mCrossReduce;
                        mAimRange = sightTemplate.JumpAimRange;
                        mExpandRange = sightTemplate.JumpExpandRange;
                        mMaxExpandRange = sightTemplate.JumpMaxExpandRange;
                        mExpandVeloc = sightTemplate.JumpExpandVeloc * 0.0001f;
                        mCollapseVeloc = sightTemplate.JumpCollapseVeloc * 0.0001f;
                    }
                    break;

            }
        }

        /// <summary>
        /// When no gun is held, the posture is not even recorded, so a later gun state starts from
        /// whatever SightState was last stored.
        /// </summary>
        public void SwitchSightState(eSightState state)
        {
            if (Target == null)
            {
                return;
            }

            if (this.WeaponState != eWeaponState.Gun)
            {
                return;
            }

            if (SightState == state)
            {
                return;
            }

            SightState = state;
            SetOnceSightState();
        }

        /// <summary>
        /// Each part's attribute 26 is a percentage, clamped to 0..1 and summed; the factor is one
        /// minus the clamped total. For example, two parts at 30 give 0.6 and mCrossReduce 0.4,
        /// while a total of 100 or more gives 0. FireExpand sees the new factor at once, but
        /// resting ranges only at the next SetOnceSightState.
        /// </summary>
        private void SwitchPart(WeaponGun gun)
        {
            var switchNum = 0f;
            var parts = gun.GetParts<WeaponGunPart>();
            for (var i = 0; i < parts.Length; i++)
            {
                var tt = parts[i].GetIComponent<NConfig.Item.Types.StAttachment>();
                switchNum += Mathf.Clamp(tt.Attrs[26] * 0.01f, 0f, 1f);
            }
            mCrossReduce = 1f - Mathf.Clamp(switchNum, 0f, 1f);
        }

        /// <summary>
        /// Adds one scaled push to the current offset, capped at the resting range plus the scaled
        /// headroom. For example, offset 10, push 8, factor 0.5, resting 6 and headroom 12 give
        /// min(14, 12) = 12. Because mPreInitRange then equals the current range, OnUpdate uses the
        /// collapse rate to bring the offset back.
        /// </summary>
        public void FireExpand()
        {
            mAccTime = 0f;
            mPreInitRange = AimState ? mAimRange : mInitRange;
            mExpandOffset = Mathf.Clamp(mCurOffset + mExpandRange * mCrossReduce, 0f, mPreInitRange + mMaxExpandRange * mCrossReduce);
            SetPosition(mExpandOffset);
        }

        /// <summary>
        /// A page with no entry in mSightMap is left untouched.
        /// </summary>
        public void SetPosition(float offset)
        {
            List<SightSchedule> schedulList;
            if (mSightMap.TryGetValue(SelectedIndex, out schedulList))
            {
                for (int i = 0; i < schedulList.Count; i++)
                {
                    schedulList[i].go.position = schedulList[i].InitPos + offset * schedulList[i].dir;
                }
            }
        }

        protected override void OnUpdate()
        {
            base.OnUpdate();

            if (mCurAction != null)
            {
                mCurAction(Time.deltaTime);
            }

            var range = AimState ? mAimRange : mInitRange;
            // The expand rate applies only when the range being left was smaller than the new
            // target.
            var veloc = mPreInitRange < range ? mExpandVeloc : mCollapseVeloc;
            // A zero rate, including the default before any values are loaded, freezes the pieces
            // where they are.
            if (veloc == 0f)
            {
                return;
            }
            mAccTime += Time.deltaTime;

            // Both blends use the same t, which Lerp clamps to 1. Halfway through, the end point
            // lies midway between the old and new ranges, and the offset lies midway between its
            // start and that end point.
            mExpandEndPos = Mathf.Lerp(mPreInitRange, range, mAccTime * veloc);
            mCurOffset = Mathf.Lerp(mExpandOffset, mExpandEndPos, mAccTime * veloc);
            SetPosition(mCurOffset);
        }

        /// <summary>
        /// 准星左右两边跳动，各自始终的移动的方向是固定的.默认设计定义是向外延伸
        /// </summary>
        public override void Setup_AfterAdd(FairyGUI.Utils.XML xml)
        {
            // Rest positions are taken from the pieces' layout at this moment, so every later
            // offset is relative to it.
            List<SightSchedule> schedul;

            schedul = new List<SightSchedule>();
            schedul.Add(new SightSchedule { go = m_Pistol.GetChild("n2"), InitPos = m_Pistol.GetChild("n2").position, dir = Vector3.left });
            schedul.Add(new SightSchedule { go = m_Pistol.GetChild("n3"), InitPos = m_Pistol.GetChild("n3").position, dir = Vector3.right });
            mSightMap.Add(2, schedul);
            schedul = new List<SightSchedule>();
            schedul.Add(new SightSchedule { go = m_AR.GetChild("n2"), InitPos = m_AR.GetChild("n2").position, dir = Vector3.down });
            schedul.Add(new SightSchedule { go = m_AR.GetChild("n3"), InitPos = m_AR.GetChild("n3").position, dir = Vector3.right });
            schedul.Add(new SightSchedule { go = m_AR.GetChild("n4"), InitPos = m_AR.GetChild("n4").position, dir = Vector3.up });
            schedul.Add(new SightSchedule { go = m_AR.GetChild("n5"), InitPos = m_AR.GetChild("n5").position, dir = Vector3.left });
            mSightMap.Add(3, schedul);
            schedul = new List<SightSchedule>();
            schedul.Add(new SightSchedule { go = m_Shotgun.GetChild("n2"), InitPos = m_Shotgun.GetChild("n2").position, dir = Vector3.down });
            schedul.Add(new SightSchedule { go = m_Shotgun.GetChild("n3"), InitPos = m_Shotgun.GetChild("n3").position, dir = Vector3.right });
            schedul.Add(new SightSchedule { go = m_Shotgun.GetChild("n4"), InitPos = m_Shotgun.GetChild("n4").position, dir = Vector3.up });
            schedul.Add(new SightSchedule { go = m_Shotgun.GetChild("n5"), InitPos = m_Shotgun.GetChild("n5").position, dir = Vector3.left });
            mSightMap.Add(4, schedul);

            base.Setup_AfterAdd(xml);
        }

        public static UI_Sight CreateInstance()
        {
            return (UI_Sight)UIPackage.CreateObject("hudBattlePVP1", "Sight");
        }

        /// <summary>
        /// Setup_AfterAdd reads m_AR, m_Pistol and m_Shotgun, which are assigned only here.
        /// </summary>
        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_c1 = GetController("c1");
            m_AR = (UI_Sight_AR)GetChild("AR");
            m_Pistol = (GComponent)GetChild("Pistol");
            m_Shotgun = (UI_Sight_shotgun)GetChild("Shotgun");
        }
    }

    /// <summary>
    /// One movable crosshair piece: its rest position and the unit direction along which the offset
    /// pushes it.
    /// </summary>
    public class SightSchedule
    {
        public GObject go;

        public Vector3 InitPos;

        public Vector3 dir;
    }
}
