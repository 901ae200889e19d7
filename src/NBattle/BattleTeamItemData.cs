/*
 * Holds one team member's battle state: a one-based slot index, a live state, and cached copies of
 * the character's position and Y angle. UpdateCharacter attaches a scene character, copies its
 * position through Update, then marks the entry initialized. Later Update calls refresh those
 * copies while a character is attached. UpdateMemberState drops the character once the member is
 * dead or has left, so the cached values keep their last readings.
 */
using UnityEngine;
namespace NBattle
{
    /// <summary>
    /// 4.保存成员战斗信息
    /// </summary>
    public class BattleTeamItemData
    {
        /// <summary>
        /// 创建队员信息
        /// </summary>
        public BattleTeamItemData(int index, string name, bool isLocalRole)
        {
            charcter = null;
            IsInit = false;
            memberState = MemberLiveState.Live;
            // Stored one-based: a passed index of 0 becomes 1, and ColorIndex subtracts one to
            // give 0 again.
            this.index = index + 1;
            memberName = name;
            IsLocalPlayer = isLocalRole;
        }
        public int index { get; private set; }
        /// <summary>
        /// 16.14.0.0 战斗中 队员颜色问题 由颜色客户端赋值
        /// </summary>
        public int ColorIndex
        {
            get { return index - 1; }
        }
        public SceneObjectCharacter charcter { get;private set; }
        /// <summary>
        /// 自己
        /// </summary>
        public bool IsLocalPlayer { get; private set; }
        /// <summary>
        /// 队员状态
        /// 16.12.0.0 战斗服优化优化
        /// </summary>
        public MemberLiveState memberState { get; private set; }
        /// <summary>
        /// 队员名称
        /// </summary>
        public string memberName = string.Empty;
        /// <summary>
        /// 将索引向前挪
        /// </summary>
        public void MoveFrontIndex()
        {
            // Shifts the one-based slot down by one, e.g. 3 to 2, which lowers ColorIndex from 2
            // to 1.
            index--;
        }
        /// <summary>
        /// 玩家的状态
        /// </summary>
        public void UpdateMemberState(MemberLiveState memberState)
        {
            this.memberState = memberState;
            // Clearing the character on Dead or Leave makes later Update calls keep the last
            // Position and eulerAnglesY.
            if (IsDead)
            {
                charcter = null;
            }
        }
        public void UpdateCharacter(SceneObjectCharacter role)
        {
            this.charcter = role;
            // Update runs before IsInit is set, so the cached position is already filled in once
            // IsInit reads true.
            Update();
            IsInit = true;
        }
        /// <summary>
        /// 成员的死亡状态
        /// </summary>
        public bool IsDead
        {
            get
            {
                return memberState == MemberLiveState.Dead ||
                       memberState == MemberLiveState.Leave;
            }
        }
        public bool IsAlive
        {
            get
            {
                return memberState == MemberLiveState.Live;
            }
        }
        /// <summary>
        /// Dying counts as neither alive nor dead, so IsAlive and IsDead are both false then.
        /// </summary>
        public bool IsDying
        {
            get
            {
                return memberState == MemberLiveState.Dying;
            }
        }
        public bool IsInit { get; private set; }//第一次刷新
        public void Update()
        {
            if (charcter != null)
            {
                Position = charcter.Position;
                eulerAnglesY = charcter.EyeFieldAngleY;
            }
            
        }

        //********************************
        // SceneObjectCharacter 属性冗余===
        public BattleInfo.RefreshBloodBarType bloodType;
        public int hp = 100;
        public bool isMapSign;
        public FlyState memberJump = FlyState.Open;
        public Vector2 mapPos = Vector2.zero;
        public bool isSpeeking;
        public float eulerAnglesY;
        public Vector3 Position;
    }
}
