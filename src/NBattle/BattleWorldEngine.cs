/*
 * Holds battle-wide state as a static singleton: remote players keyed by object id string, each
 * with a BattleCharacterSync, and AI characters that are updated directly. CreateInst must run
 * before any other member, since most of them use the instance without a null check. The
 * fixed-update callback is registered only when the server's battle creation timestamp arrives.
 * Each tick then advances remote players, then AIs, then local input until settlement. That
 * timestamp also anchors the battle clock that shadow timing reads through TimeSinceLastOnTime.
 */
using System.Collections.Generic;
using UnityEngine;
using NFramework;
using WelvoLor;
using NShadowTrace;

namespace NBattle
{
    public class BattleWorldEngine
    {
        private static BattleWorldEngine inst = null;

        bool m_Start; //是否开战
        bool m_Settled; //是否结算
        Dictionary<string, BattleCharacterSync> m_SyncDatas;
        Dictionary<string, SceneObjectCharacter> m_AIs;
        long BattleSceneCreateTimestampServer;

        private BattleWorldEngine()
        {
        }

        public static void CreateInst()
        {
            inst = new BattleWorldEngine();
            inst.m_SyncDatas = new Dictionary<string, BattleCharacterSync>(20);
            inst.m_AIs = new Dictionary<string, SceneObjectCharacter>(20);
        }

        public static void ReleaseInst()
        {
            // Unregisters the tick that SetBattleSceneCreateTimestamp added, then drops the
            // instance.
            TimeManager.RemoveFixedUpdate(OnFixedUpdate);
            inst = null;
        }

        public static void Init()
        {
        }

        public static void Start()
        {
            inst.m_Start = true;
        }

        public static void OnSettled()
        {
            inst.m_Settled = true;
        }

        private static void OnFixedUpdate(float deltaTime)
        {
            foreach(var kv in inst.m_SyncDatas)
            {
                kv.Value.OnFixedUpdate(deltaTime);
            }

            foreach(var kv in inst.m_AIs)
            {
                kv.Value.OnFixedUpdate(deltaTime);
            }

            if (!inst.m_Settled)
            {
                //战斗结束后，理论上不需要发送fixedUpdate
                UserInputManager.OnFixedUpdate(deltaTime);
                UserInputManager.UploadInput(deltaTime);
            }
           
            BattleInfo.UpdateMember();
        }
        /// <summary>
        /// The first argument is the object id; the packet itself is taken from the game object's
        /// cached data, not from the arguments.
        /// </summary>
        public static void OnSyncNetShadowData(VarList args)
        {
            string oid_str = args.GetString(0);
            if(NetworkManager.GameClient.IsPlayer(oid_str))
            {
                //skip player self
                return;
            }
            SceneObjectCharacter SceneObj = null;
            WelvoLor.Interface.IGameSceneObj game_object = null;
            if(!SceneObjectManager.GetCharacter(oid_str,out SceneObj, out game_object))
            {
                return;
            }
            // AI characters are ticked through m_AIs and take no shadow packets.
            if(SceneObj.IsAI)
            {
                return;
            }

            NetShadowData shadow_data = game_object.GetCachedData() as NetShadowData;
            BattleCharacterSync sync_data;
            // A sync object is created on the first packet for an id, so a player that was never
            // registered still gets one.
            if (!inst.m_SyncDatas.TryGetValue(oid_str, out sync_data))
            {
                sync_data = new BattleCharacterSync(SceneObj);
                inst.m_SyncDatas[oid_str] = sync_data;
            }

            sync_data.OnNetShadowData(shadow_data);
        }
        /// <summary>
        /// Registers a remote player ahead of its first packet; an existing entry for the same id
        /// is kept, not replaced.
        /// </summary>
        public static void AddFPSRealCharacter(SceneObjectCharacter role)
        {
            string ident_str = role.Ident.ToString();

            BattleCharacterSync sync_data;
            if (!inst.m_SyncDatas.TryGetValue(ident_str, out sync_data))
            {
                sync_data = new BattleCharacterSync(role);
                inst.m_SyncDatas[ident_str] = sync_data;
            }
        }
        public static void AddFPSAICharacter(SceneObjectCharacter role)
        {
            string ident_str = role.Ident.ToString();

            // Unlike players, a repeated id replaces the stored AI character.
            inst.m_AIs[ident_str] = role;
        }
        /// <summary>
        /// Collect runs before removal so the sync object drops its character and shadow. An id may
        /// sit in either map, so both are checked.
        /// </summary>
        public static void RemoveFPSCharacter(string ident)
        {
            BattleCharacterSync sync_data;
            if (inst.m_SyncDatas.TryGetValue(ident, out sync_data))
            {
                sync_data.Collect();
                inst.m_SyncDatas.Remove(ident);
            }

            SceneObjectCharacter ai_data;
            if (inst.m_AIs.TryGetValue(ident, out ai_data))
            {
                inst.m_AIs.Remove(ident);
            }
        }
        /// <summary>
        /// The entry stays in the map, so later packets and ticks still reach it and return early.
        /// </summary>
        public static void StopFPSCharacter(string ident)
        {
            BattleCharacterSync sync_data;
            if (inst.m_SyncDatas.TryGetValue(ident, out sync_data))
            {
                sync_data.Stop();
            }
        }

        #region Timestamp

        public static void SetBattleSceneCreateTimestamp(long BattleSceneCreateTimestamp)
        {
            if (inst != null)
            {
                // Only the first nonzero timestamp counts: it starts the fixed tick and fixes the
                // battle clock's zero point. Later calls and zero values change nothing, which
                // also keeps the tick from being added twice.
                if (inst.BattleSceneCreateTimestampServer == 0 && BattleSceneCreateTimestamp != 0)
                {
                    TimeManager.AddFixedUpdate(OnFixedUpdate);
                    inst.BattleSceneCreateTimestampServer = BattleSceneCreateTimestamp;
                }
            }
        }
        /// <summary>
        ///   当前FPSBattleWorld持续时长在TimeManager逻辑帧时间基准下的毫秒数
        /// </summary>
        public static long TimeSinceLastOnTime
        {
            get
            {
                if (inst != null)
                {
                    // Fixed-update local time corrected to the server, minus the creation
                    // timestamp; for example 1,250,000 minus 1,200,000 gives 50,000 ms into the
                    // battle.
                    return TimeManager.LocalTimestampOnFixedUpdateCorrectWithServer - inst.BattleSceneCreateTimestampServer;
                }
                else
                {
                    return 0;
                }
            }
        }
        /// <summary>
        ///   当前FPSBattleWorld持续时长在客户端真实时间下的毫秒数
        /// </summary>
        public static long TimeSinceLastOnTimeInRealWorld
        {
            // Without an instance the base is 0, so this returns the corrected timestamp itself
            // rather than 0.
            get { return TimeManager.LocalTimestampCorrectWithServer - (inst != null ? inst.BattleSceneCreateTimestampServer : 0); }
        }

        #endregion
    }

}
