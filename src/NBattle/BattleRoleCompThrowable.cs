/*
 * Drives one character's grenade handling through Idle, Pull, Cast and Putback states, keeping
 * spawned Throwable objects in a map keyed by item template ID and the active one in CurThrowable.
 * ChangeThrowableState serves the local flow: Idle spawns and attaches the object, and later
 * states look it up and start the matching character animation. Its Cast branch hooks an animation
 * key frame that computes the throw, casts it and sends it over the network. Throwable replays a
 * cast from position fields that must already be filled in. CloseGrenadeState and
 * ChangeGrenadeState both drop the current object, and ChangeGrenadeState also hands its asset
 * back.
 */
using System.Collections.Generic;
using NBattle.NThrown;
using NConfig;
using NFramework;
using UnityEngine;
using static NConfig.Item.Types;
using WelvoLor;

namespace NBattle
{
    public class BattleRoleCompThrowable
    {
        public bool m_IsLocal = true;

        /// <summary>
        /// Throw values computed on this client at the key frame and sent with the grenade request;
        /// the unsuffixed group below is what OnAnimationKeyFrameEvent casts from.
        /// </summary>
        public Vector3 m_CharacterPositionLoacl;
        public Vector3 m_OriginLocal;
        public Vector3 m_DirLocal;
        public Vector3 m_CastPosLocal;

        public Vector3 m_CharacterPosition;
        public Vector3 m_Origin;
        public Vector3 m_Dir;
        public Vector3 m_CastPos;
        /// <summary>
        /// Saved by the Cast branch so that the key-frame handler can put them into the network
        /// request.
        /// </summary>
        public int m_State;
        public int m_ItemTemplateID;

        private Dictionary<int, Throwable> m_ThrowableMap = new Dictionary<int, Throwable>();
        public BattleRoleCompThrowable(SceneObjectCharacter target)
        {
            Target = target;
        }

        public SceneObjectCharacter Target { get; private set; }
        public Throwable CurThrowable { get; private set; }
        public eThrowableState ThrowableState { get; set; }

        public enum eThrowableState
        {
            Idle,
            Pull,
            Cast,
            Putback,
            Invalid,
        }

        /// <summary>
        /// Always returns true, and sets ThrowableState even when the state matches no case or the
        /// template ID has no entry in the map.
        /// </summary>
        public bool ChangeThrowableState(int ItemTemplateID,int state)
        {
            WelvoLor.LogManager.LogDebug(new object[] {"-->ChangeThrowableState: ", state});
            ThrowableState = (eThrowableState)state;
            Throwable throwable = null;
            switch (state)
            {
                case (int)eThrowableState.Idle:
                {
                    StItemTemplate template = ItemReader.ItemTemplate[ItemTemplateID];
                    AssetManager.AssetObject asset = AssetManager.ApplyAsset(AssetManager.EAssetUsage.Battle, template.AssetID);
                    if (asset)
                    {
                        // An existing throwable in state -1, Putback or Idle is removed from the
                        // map and its asset handed back first; one in Pull or Cast is not, and
                        // CurThrowable is simply replaced.
                        if (CurThrowable != null && CurThrowable.m_State == -1
                        || CurThrowable != null && CurThrowable.m_State == (int)eThrowableState.Putback
                        || CurThrowable!=null && CurThrowable.m_State == (int)eThrowableState.Idle)
                        {
                            ChangeGrenadeState();
                        }

                        throwable = asset.GetComponent<Throwable>();
                        if (throwable)
                        {
                            // Kinematic with gravity off, so physics does not move the object
                            // while it is held at ThrowablePoint.
                            throwable.GetComponent<Rigidbody>().useGravity = false;
                            throwable.GetComponent<Rigidbody>().isKinematic = true;
                            throwable.transform.SetParent(Target.ThrowablePoint);

                            throwable.transform.localPosition = Vector3.zero;
                            throwable.transform.localRotation = Quaternion.identity;

                            throwable.gameObject.SetActive(true);
                        
                            throwable.SetOwner(Target);
                            throwable.SetId(ItemTemplateID);
                            throwable.m_State = state;

                            // A second Idle for the same template ID overwrites the earlier entry.
                            m_ThrowableMap[ItemTemplateID] = throwable;

                            CurThrowable = throwable;

                            Target.Grenade((int) eThrowableState.Idle);
                        }
                    }
                    break;
                }
                case (int)eThrowableState.Pull:
                {
                    if (m_ThrowableMap.TryGetValue(ItemTemplateID, out throwable))
                    {
                        throwable.m_State = state;
                        throwable.Pull();
                        Target.Grenade((int) eThrowableState.Pull);
                    }
                    break;
                }
                case (int)eThrowableState.Cast:
                {
                    if (m_ThrowableMap.TryGetValue(ItemTemplateID,out throwable))
                    {
                        throwable.m_State = state;
                        m_State = state;
                        m_ItemTemplateID = ItemTemplateID;
                        // The throw itself waits for the animation key frame, which calls
                        // OnAnimationKeyFrameEventLocal.
                        Target.onAnimationKeyFrameEvent.Add(OnAnimationKeyFrameEventLocal);
                        Target.Grenade((int)eThrowableState.Cast);
                    }
                    break;
                }
                case (int)eThrowableState.Putback:
                {
                    if (m_ThrowableMap.TryGetValue(ItemTemplateID, out throwable))
                    {
                        throwable.m_State = state;
                        Target.Grenade((int)eThrowableState.Putback);
                    }
                    break;
                }
            }
            return true;
        }

        /// <summary>
        /// Only the Cast state is handled, though ThrowableState is set for any value and the
        /// result is always true. The map lookup only gates the call; at the key frame,
        /// CurThrowable is cast using m_CharacterPosition, m_Origin, m_Dir and m_CastPos.
        /// </summary>
        public bool Throwable(int ItemTemplateID, int state)
        {
            WelvoLor.LogManager.LogDebug(new object[] {"-->ChangeThrowableState: ", state});
            ThrowableState = (eThrowableState) state;
            Throwable throwable = null;
            switch (state)
            {
                case (int) eThrowableState.Cast:
                {
                    if (m_ThrowableMap.TryGetValue(ItemTemplateID, out throwable))
                    {
                        Target.onAnimationKeyFrameEvent.Add(OnAnimationKeyFrameEvent);
                        Target.Grenade((int) eThrowableState.Cast);
                    }
                }
                    break;
            }
            return true;
        }
        
        public void OnAnimationKeyFrameEventLocal()
        {
            if (CurThrowable)
            {
                // The hand position is read first, then origin, direction and cast position come
                // from CurThrowable, so the same values drive both the local cast and the request.
                m_CharacterPositionLoacl = Target.HandPosition.position;
                CurThrowable.ThrowableValue(out m_OriginLocal, out m_DirLocal, out m_CastPosLocal);
                CurThrowable.Cast(m_CharacterPositionLoacl, m_OriginLocal, m_DirLocal, m_CastPosLocal);

                //发送坐标扔雷指令
                NNetLogic.MsgGrenade.RequestThrowableGrenade(Target.Ident, m_State, m_ItemTemplateID,
                    m_CharacterPositionLoacl, m_OriginLocal, m_DirLocal, m_CastPosLocal);
            }
        }

        public void OnAnimationKeyFrameEvent()
        {
            if (CurThrowable)
            {
                CurThrowable.Cast(m_CharacterPosition, m_Origin, m_Dir, m_CastPos);
            }
        }

        /// <summary>
        /// Unlike ChangeGrenadeState, this does not hand the asset back. It also resets the
        /// character's grenade fields, sets ThrowableState to Invalid and tells input that the hand
        /// weapon changed. Nothing happens when there is no current throwable.
        /// </summary>
        public void CloseGrenadeState()
        {
            if (CurThrowable)
            {
                m_ThrowableMap.Remove(CurThrowable.Id);
                CurThrowable = null;
                Target.m_GrenadeStateForMoveSpeedChange = false;
                ThrowableState = eThrowableState.Invalid;
                Target.m_GrenadeTemplateID = -1;
                Target.m_CompInput.OnHandWeaponChanged();
                Target.m_GrenadeState = false;
            }
        }

        /// <summary>
        /// Called by the Idle branch before it spawns a replacement; does nothing when CurThrowable
        /// is null.
        /// </summary>
        public void ChangeGrenadeState()
        {
            if (CurThrowable)
            {
                m_ThrowableMap.Remove(CurThrowable.Id);
                CurThrowable.BackAsset();
                CurThrowable = null;
            }
        }
    }
}
