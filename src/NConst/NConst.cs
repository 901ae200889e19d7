/*
 * Groups the shared values by area in nested classes and enums: string property keys, state flag
 * bits, equipment slots and, for each custom message module, an enum of its sub-protocol numbers.
 * Most enums rely on implicit numbering from their first member, so inserting or reordering a
 * member shifts every value after it, and the two sides stop agreeing.
 */
using System;

/// <summary>
/// Values the client and the game server share: property and record names, view types, state bits
/// and the sub-protocol numbers of the custom messages (the module id is the literal int the
/// senders write first). Callers import it with `using static NConst;`.
/// </summary>
public static class NConst
{
    /// <summary>
    /// View type ids are strings, not numbers; the equip and item views must keep distinct values.
    /// </summary>
    public const string ViewTypeEquip = "1";
    public const string ViewTypeItem = "2";

    /// <summary>
    /// Each member is its own bit (1, 2, 4, 8), so states combine: online and in a team is 1 | 2 =
    /// 3, and one state is tested by ANDing with its bit.
    /// </summary>
    [Flags]
    public enum GAME_STATE
    {
        GAME_STATE_ON_LINE = 1,
        GAME_STATE_IN_TEAM = 2,
        GAME_STATE_MATCHING = 4,
        GAME_STATE_FIGHTING = 8,
    }

    /// <summary>
    /// The first six line up with BattleInfo.equipIndex; the server sends positions one-based.
    /// </summary>
    public enum EEquipPos
    {
        /// <summary>
        /// Zero-based, so a one-based server position p is slot p - 1; server position 1 is
        /// EQUIP_TYPE_WEAPON.
        /// </summary>
        EQUIP_TYPE_WEAPON = 0,
        EQUIP_TYPE_OFFHAND,
        EQUIP_TYPE_HANDGUN,
        EQUIP_TYPE_COL_WEAPON,
        EQUIP_TYPE_CLOTH,
        EQUIP_TYPE_HELMET,
        /// <summary>
        /// EQUIP_TYPE_MAX comes out as 6, the count of slots before it; EQUIP_TYPE_TROW follows as
        /// 7, beyond that count.
        /// </summary>
        EQUIP_TYPE_MAX,
        EQUIP_TYPE_TROW,
        /// <summary>
        /// An alias rather than a slot: it equals EQUIP_TYPE_WEAPON (0), so the two names cannot
        /// both be case labels in one switch.
        /// </summary>
        EQUIP_TYPE_GUN = EQUIP_TYPE_WEAPON,
    }

    /// <summary>Compared with NConfig.EItemType codes.</summary>
    public enum EItemModelType
    {
        /// <summary>
        /// Explicit values keep these equal to the matching item type codes, so a cast to int
        /// compares directly; there is no member for 4.
        /// </summary>
        Melee = 3,
        Medical = 5,
        Grenade = 6,
    }

    public enum EM_THROW_EQUIPMENT_TYPE
    {
        /// <summary>
        /// NONE is 0, so an unset value means no throwable; the three grenade kinds follow as 1, 2
        /// and 3.
        /// </summary>
        EM_THROW_TYPE_NONE = 0,
        EM_THROW_TYPE_GREENADE_1,
        EM_THROW_TYPE_GREENADE_2,
        EM_THROW_TYPE_GREENADE_3,
    }

    /// <summary>Sub messages of the team module (custom 400).</summary>
    public enum emTeamSubMsg
    {
        /// <summary>
        /// Numbered by hand: there is no member for 5 to 7, so TEAM_SUB_C_MSG_WITNESS is 8, not 5.
        /// </summary>
        TEAM_SUB_C_MSG_LEAVE = 1,
        TEAM_SUB_C_MSG_KICK = 2,
        TEAM_SUB_C_MSG_TARGET = 3,
        TEAM_SUB_C_MSG_AUTO_MATCH = 4,
        TEAM_SUB_C_MSG_WITNESS = 8,
    }

    public static class Property
    {
        /// <summary>
        /// Each value is the exact name of a property on the server object; the text, not the const
        /// name, is what has to match.
        /// </summary>
        public const string Amount = "Amount";
        public const string NpcName = "NpcName";
        public const string CanJump = "CanJump";
        public const string CloneSceneCreateTime = "CloneSceneCreateTime";
        public const string CloneSceneStartTimes = "CloneSceneStartTimes";
        public const string PoisonRingId = "PoisonRingId";
        public const string PoisonRingCenterX = "PoisonRingCenterX";
        public const string PoisonRingCenterZ = "PoisonRingCenterZ";
        public const string PoisonRingRaidus = "PoisonRingRaidus";
        public const string PoisonRingScaleTime = "PoisonRingScaleTime";
        public const string PoisonRingMovingTime = "PoisonRingMovingTime";
        public const string NextPoisonRingCenterX = "NextPoisonRingCenterX";
        public const string NextPoisonRingCenterZ = "NextPoisonRingCenterZ";
        public const string NextPoisonRingRaidus = "NextPoisonRingRaidus";
    }

    public static class RoleProperty
    {
        public const string Name = "Name";
        public const string Hp = "Hp";
        public const string Dead = "Dead";
        public const string UseWeaponPos = "UseWeaponPos";
        public const string PlayerBehaviorString = "PlayerBehaviorString";

        /// <summary>
        /// Three stages, so testing against DEAD_STATE_LIVE alone does not tell dying (1) from
        /// really dead (2).
        /// </summary>
        public enum EDead
        {
            DEAD_STATE_LIVE = 0,
            DEAD_STATE_DYING = 1,
            DEAD_STATE_REAL_DEAD = 2,
        }
    }

    public static class ItemProperty
    {
        public const string ConfigID = "ConfigID";
        public const string Amount = "Amount";
    }

    public static class EquipProperty
    {
        public const string EquipType = "EquipType";
        public const string BindWeaponPos = "BindWeaponPos";
    }

    public static class ArmorProperty
    {
        public const string Durable = "Durable";
    }

    public static class WeaponProperty
    {
        public const string AmmoNum = "AmmoNum";

        /// <summary>Keys of the Attrs of the Item table: NConfig.EAttr ShotRadius, ShotRadiusReduce, ShotAmmoCount.</summary>
        public enum EWeaponAttriType
        {
            /// <summary>
            /// The numbers must stay equal to those Attr keys: casting a member to int gives the
            /// key to look up.
            /// </summary>
            AttriAngleMax = 30,
            AttriAngleEquipmentParm = 31,
            PerShotNumber = 36,
        }
    }

    public static class CustomMsg
    {
        public enum FriendCustom
        {
            FRIEND_CUSTOM_RECOMMEND = 1,
            FRIEND_SEARCH_PLAYER = 2,
        }

        /// <summary>The value is the page of the search result controller.</summary>
        public enum FriendSearchResult
        {
            /// <summary>
            /// SUCCEED is 0, so a successful search shows the first page.
            /// </summary>
            FRIEND_RESULT_SUCCEED = 0,
            FRIEND_RESULT_NOT_EXIST = 1,
            FRIEND_RESULT_OFFLINE = 2,
        }

        /// <summary>Also the sub-protocol of the answer (custom 501).</summary>
        public enum REQUESTTYPE
        {
            REQUESTTYPE_FRIEND = 1,
            REQUESTTYPE_DELETE_FRIEND = 2,
            REQUESTTYPE_INVITE_CREATE_TEAM = 3,
            REQUESTTYPE_INVITE_TEAM = 4,
        }

        /// <summary>512</summary>
        public static class CLINET_CUSTOMMSG_CLONE_SCENE
        {
            public enum ESubProtocol
            {
                /// <summary>
                /// BEGIN_MATCHING is 1, so cancel is 2 and quit is 3.
                /// </summary>
                CLIENT_CUSTOMMSG_BEGIN_MATCHING = 1,
                CLIENT_CUSTOMMSG_CANCLE_MATCHING,
                CLIENT_CUSTOMMSG_CLONE_QUIT,
            }

            /// <summary>Ordered by team size.</summary>
            public enum EBeginMatchingParams
            {
                /// <summary>
                /// NONE takes 0, so each mode here is one above the GameType of the same name:
                /// GAME_TYPE_SINGLE is 1 while GameType.Single is 0.
                /// </summary>
                GAME_TYPE_NONE = 0,
                GAME_TYPE_SINGLE,
                GAME_TYPE_DOUBLE,
                GAME_TYPE_MULTI,
            }
        }

        /// <summary>200</summary>
        public static class CLIENT_CUSTOMMSG_FIGHT
        {
            public enum ESubProtocol
            {
                /// <summary>
                /// Counted from FIRE_REQ = 1, so DAMAGE_TARGET comes out as 7.
                /// </summary>
                FIGHT_CUSTOM_C2S_FIRE_REQ = 1,
                FIGHT_CUSTOM_C2S_FIRE_RESULT,
                FIGHT_CUSTOM_C2S_FIGHT_INFO,
                FIGHT_CUSTOM_C2S_GRENADE_DAMAGE,
                FIGHT_CUSTOM_C2S_AI_FIRE_RSP,
                FIGHT_CUSTOM_C2S_AI_FIRE_RESULT,
                FIGHT_CUSTOM_C2S_DAMAGE_TARGET,
            }
        }

        /// <summary>516</summary>
        public static class CLIENT_CUSTOMMSG_TOOL_ITEM
        {
            public enum ESubProtocol
            {
                TOOLITEM_CUSTOM_SUB_PICKUP_ITEM = 1,
                TOOLITEM_CUSTOM_SUB_OPEN_BOX,
                TOOLITEM_CUSTOM_SUB_GIVE_UP,
                TOOLITEM_CUSTOM_SUB_USE_ITEM,
                TOOLITEM_CUSTOM_SUB_USE_GRENADE,
            }
        }

        /// <summary>517</summary>
        public static class CLIENT_CUSTOMMSG_EQUIPMENT
        {
            public enum ESubProtocol
            {
                EQUIPMENT_CUSTOM_SUB_SWITCH_POS = 1,
                EQUIPMENT_CUSTOM_SUB_EQUIP_MOUNTING,
                EQUIPMENT_CUSTOM_SUB_DEMOUNT_MOUNTING,
                EQUIPMENT_CUSTOM_SUB_RELOAD,
            }
        }

        /// <summary>401</summary>
        public static class CLIENT_CUSTOMMSG_SCENE_TEAM
        {
            public enum ESubProtocol
            {
                SUB_SIGN_POS = 1,
                SUB_READY_DONE,
                SUB_SOS,
            }
        }

        /// <summary>353</summary>
        public static class SERVER_CUSTOMMSG_CLONE_SCENE
        {
            public enum ESubProtocol
            {
                CLONE_SCENE_SERVERMSG_MATCHING_INFO = 1,
                CLONE_SCENE_SERVERMSG_FINISH,
            }
        }

        /// <summary>700</summary>
        public static class SERVER_CUSTOMMSG_FIGHT
        {
            public enum ESubProtocol
            {
                /// <summary>
                /// This list is numbered apart from the client one: FIRE_RESULT is 2 on both sides,
                /// but AI_FIRE_RSP is 7 here and 5 there.
                /// </summary>
                FIGHT_SERVER_S2C_FIRE_RSP = 1,
                FIGHT_SERVER_S2C_FIRE_RESULT,
                FIGHT_SERVER_S2C_DEAD,
                FIGHT_SERVER_S2C_COLD_ARMS_HIT,
                FIGHT_SERVER_S2C_FIGHT_INFO,
                FIGHT_SERVER_S2C_AI_FIGHT_REQ,
                FIGHT_SERVER_S2C_AI_FIRE_RSP,
            }
        }

        /// <summary>452</summary>
        public static class SESRVER_CUSTOMMSG_EQUIPMENT
        {
            public enum ESubProtocol
            {
                /// <summary>
                /// Numbered apart from the client's equipment subs: PICK_UP_ITEM is 6 here, while
                /// the 517 side has no sub 6.
                /// </summary>
                EQUIPMENT_SERVER_SUB_PICK_UP = 1,
                EQUIPMENT_SERVER_SUB_GIVE_UP,
                EQUIPMENT_SERVER_SUB_RELOADING,
                EQUIPMENT_SERVER_SUB_RELOADING_SUCCES,
                EQUIPMENT_SERVER_SUB_BREAK_RELOADING,
                EQUIPMENT_SERVER_SUB_PICK_UP_ITEM,
            }
        }

        /// <summary>453</summary>
        public static class SERVER_CUSTOMMSG_ITEM
        {
            public enum EUseItems
            {
                /// <summary>
                /// The client's tool item subs number USE_GRENADE as 5; here it is 4, so a value
                /// cannot be cast from one enum to the other.
                /// </summary>
                TOOLITEM_SERVER_SUB_USE_ITEM = 1,
                TOOLITEM_SERVER_SUB_USE_ITEM_SUCCESS,
                TOOLITEM_SERVER_SUB_USE_ITEM_BREAK,
                TOOLITEM_SERVER_SUB_USE_GRENADE,
            }
        }

        /// <summary>730</summary>
        public static class SERVER_CUSTOMMSG_BOMBING
        {
            public enum ESubProtocol
            {
                BOMBING_BEGIN = 1,
                BOMBING_DAMAGE,
                BOMBING_END,
                BOMBING_SAFE_TIME,
            }
        }

        /// <summary>600</summary>
        public static class SERVER_CUSTOMMSG_SCENE_TEAM
        {
            public enum ESubProtocol
            {
                /// <summary>
                /// A single member; a new sub added after it becomes 2.
                /// </summary>
                SUB_UPDATE = 1,
            }
        }

        /// <summary>601</summary>
        public static class SESRVER_CUSTOMMSG_RELIVE
        {
            public enum ESubProtocol
            {
                ESERVER_SUBMSG_RELIVE_RETURN_LIFE = 1,
            }
        }
    }
}
