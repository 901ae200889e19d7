/*
 * Numbers every network message type in a protobuf enum. Each member carries Google.Protobuf's
 * OriginalName attribute, which gives its name as written in the .proto file for reflection and
 * JSON formatting. The binary wire form carries only the number, so existing numbers must stay
 * fixed and new messages must take unused ones.
 */
namespace NProto
{
	public enum MessageType
	{
		/// <summary>
		/// 服务器专用
		/// </summary>
		[Google.Protobuf.Reflection.OriginalName("ServerConnect")] ServerConnect = -1,
		/// <summary>
		/// This is negative like ServerConnect. Protobuf writes a negative enum value as a ten-byte
		/// varint, while values 0 to 127 fit in one byte.
		/// </summary>
		[Google.Protobuf.Reflection.OriginalName("ServerDisConnect")] ServerDisConnect = -2,

		/// <summary>
		/// Zero is the proto3 default, so a message whose type field is unset reads as KeepAlive.
		/// </summary>
		[Google.Protobuf.Reflection.OriginalName("KeepAlive")] KeepAlive = 0,
		/// <summary>
		/// Values 1 to 8 carry the Server prefix, and from here the numbers run without gaps up to
		/// 71.
		/// </summary>
		[Google.Protobuf.Reflection.OriginalName("ServerRegister")] ServerRegister = 1,
		[Google.Protobuf.Reflection.OriginalName("ServerNewBattle")] ServerNewBattle = 2,
		[Google.Protobuf.Reflection.OriginalName("ServerBattleStopMatch")] ServerBattleStopMatch = 3,
		[Google.Protobuf.Reflection.OriginalName("ServerBattleAddToken")] ServerBattleAddToken = 4,
		[Google.Protobuf.Reflection.OriginalName("ServerBattleUserLeave")] ServerBattleUserLeave = 5,
		[Google.Protobuf.Reflection.OriginalName("ServerCloseBattle")] ServerCloseBattle = 6,
		[Google.Protobuf.Reflection.OriginalName("ServerKickUser")] ServerKickUser = 7,
		[Google.Protobuf.Reflection.OriginalName("ServerUserLeave")] ServerUserLeave = 8,
		/// <summary>
		/// The login entries run 9 to 14, from PrepareLoginPlatformUniqueId through ReLogin and
		/// Kick to EnterGameWorld.
		/// </summary>
		[Google.Protobuf.Reflection.OriginalName("PrepareLoginPlatformUniqueId")] PrepareLoginPlatformUniqueId = 9,
		[Google.Protobuf.Reflection.OriginalName("LoginPlatformUniqueId")] LoginPlatformUniqueId = 10,
		[Google.Protobuf.Reflection.OriginalName("LoginPlatformSidToken")] LoginPlatformSidToken = 11,
		[Google.Protobuf.Reflection.OriginalName("ReLogin")] ReLogin = 12,
		[Google.Protobuf.Reflection.OriginalName("Kick")] Kick = 13,
		[Google.Protobuf.Reflection.OriginalName("EnterGameWorld")] EnterGameWorld = 14,
		/// <summary>
		/// Friend entries use 15 to 18 and team entries use 19 to 25, each as adjacent numbers, so
		/// a check such as value &gt;= 19 &amp;&amp; value &lt;= 25 picks out the team group.
		/// </summary>
		[Google.Protobuf.Reflection.OriginalName("AddFriendRequest")] AddFriendRequest = 15,
		[Google.Protobuf.Reflection.OriginalName("AskFriendRequest")] AskFriendRequest = 16,
		[Google.Protobuf.Reflection.OriginalName("AnswerFriendRequest")] AnswerFriendRequest = 17,
		[Google.Protobuf.Reflection.OriginalName("FriendList")] FriendList = 18,
		[Google.Protobuf.Reflection.OriginalName("AddTeamMember")] AddTeamMember = 19,
		[Google.Protobuf.Reflection.OriginalName("RemoveTeamMember")] RemoveTeamMember = 20,
		[Google.Protobuf.Reflection.OriginalName("ChangeTeamMember")] ChangeTeamMember = 21,
		[Google.Protobuf.Reflection.OriginalName("InviteJoinTeam")] InviteJoinTeam = 22,
		[Google.Protobuf.Reflection.OriginalName("AskJoinTeam")] AskJoinTeam = 23,
		[Google.Protobuf.Reflection.OriginalName("AnswerJoinTeam")] AnswerJoinTeam = 24,
		[Google.Protobuf.Reflection.OriginalName("LeaveTeam")] LeaveTeam = 25,
		/// <summary>
		/// Match entries span 26 to 32, and 33 and 34 are the two cheat entries, peace and battle.
		/// </summary>
		[Google.Protobuf.Reflection.OriginalName("EnterMatchServer")] EnterMatchServer = 26,
		[Google.Protobuf.Reflection.OriginalName("LeaveMatchServer")] LeaveMatchServer = 27,
		[Google.Protobuf.Reflection.OriginalName("SwitchMatchMode")] SwitchMatchMode = 28,
		[Google.Protobuf.Reflection.OriginalName("StartReady")] StartReady = 29,
		[Google.Protobuf.Reflection.OriginalName("CancelReady")] CancelReady = 30,
		[Google.Protobuf.Reflection.OriginalName("MatchStatus")] MatchStatus = 31,
		[Google.Protobuf.Reflection.OriginalName("MatchResult")] MatchResult = 32,
		[Google.Protobuf.Reflection.OriginalName("PeaceCheat")] PeaceCheat = 33,
		[Google.Protobuf.Reflection.OriginalName("BattleCheat")] BattleCheat = 34,
		/// <summary>
		/// Battle entries start here at 35 and carry the Battle prefix up to 66, apart from
		/// LoadAsyncOver at 39; Circle and the weapon and gun entries at 67 to 71 follow them.
		/// </summary>
		[Google.Protobuf.Reflection.OriginalName("BattleStartSync")] BattleStartSync = 35,
		[Google.Protobuf.Reflection.OriginalName("BattleMember")] BattleMember = 36,
		[Google.Protobuf.Reflection.OriginalName("BattleMemberLeave")] BattleMemberLeave = 37,
		[Google.Protobuf.Reflection.OriginalName("BattleProp")] BattleProp = 38,
		[Google.Protobuf.Reflection.OriginalName("LoadAsyncOver")] LoadAsyncOver = 39,
		[Google.Protobuf.Reflection.OriginalName("BattleTakeOnPlane")] BattleTakeOnPlane = 40,
		[Google.Protobuf.Reflection.OriginalName("BattleTakeOffPlane")] BattleTakeOffPlane = 41,
		[Google.Protobuf.Reflection.OriginalName("BattlePlaneStatus")] BattlePlaneStatus = 42,
		/// <summary>
		/// Prop handling covers 43 to 51 as pick, drop, add, change and remove, with separate Box
		/// variants at 47 and 49.
		/// </summary>
		[Google.Protobuf.Reflection.OriginalName("BattlePickProp")] BattlePickProp = 43,
		[Google.Protobuf.Reflection.OriginalName("BattleDropBagProp")] BattleDropBagProp = 44,
		[Google.Protobuf.Reflection.OriginalName("BattleDropEquipProp")] BattleDropEquipProp = 45,
		[Google.Protobuf.Reflection.OriginalName("BattleAddProp")] BattleAddProp = 46,
		[Google.Protobuf.Reflection.OriginalName("BattleAddBoxProp")] BattleAddBoxProp = 47,
		[Google.Protobuf.Reflection.OriginalName("BattleChangeProp")] BattleChangeProp = 48,
		[Google.Protobuf.Reflection.OriginalName("BattleChangeBoxProp")] BattleChangeBoxProp = 49,
		[Google.Protobuf.Reflection.OriginalName("BattleRemoveProp")] BattleRemoveProp = 50,
		[Google.Protobuf.Reflection.OriginalName("BattleRemoveProps")] BattleRemoveProps = 51,
		/// <summary>
		/// Shooting runs 52 to 54 as state, shot and hit, followed by heal, health and dead at 55
		/// to 57.
		/// </summary>
		[Google.Protobuf.Reflection.OriginalName("BattleRoleShootState")] BattleRoleShootState = 52,
		[Google.Protobuf.Reflection.OriginalName("BattleRoleShoot")] BattleRoleShoot = 53,
		[Google.Protobuf.Reflection.OriginalName("BattleRoleShootHit")] BattleRoleShootHit = 54,
		[Google.Protobuf.Reflection.OriginalName("BattleRoleHeal")] BattleRoleHeal = 55,
		[Google.Protobuf.Reflection.OriginalName("BattleRoleHealth")] BattleRoleHealth = 56,
		[Google.Protobuf.Reflection.OriginalName("BattleRoleDead")] BattleRoleDead = 57,
		[Google.Protobuf.Reflection.OriginalName("BattleSwitchWeapon")] BattleSwitchWeapon = 58,
		[Google.Protobuf.Reflection.OriginalName("BattleEquipState")] BattleEquipState = 59,
		[Google.Protobuf.Reflection.OriginalName("BattleRunAway")] BattleRunAway = 60,
		[Google.Protobuf.Reflection.OriginalName("BattleSettle")] BattleSettle = 61,
		[Google.Protobuf.Reflection.OriginalName("BattleAssembleWeapon")] BattleAssembleWeapon = 62,
		/// <summary>
		/// The four FrameEngine entries fill 63 to 66 in a row.
		/// </summary>
		[Google.Protobuf.Reflection.OriginalName("BattleFrameEngineTimeSync")] BattleFrameEngineTimeSync = 63,
		[Google.Protobuf.Reflection.OriginalName("BattleFrameEngineStart")] BattleFrameEngineStart = 64,
		[Google.Protobuf.Reflection.OriginalName("BattleFrameEngineSync")] BattleFrameEngineSync = 65,
		[Google.Protobuf.Reflection.OriginalName("BattleFrameEngineClientReport")] BattleFrameEngineClientReport = 66,
		[Google.Protobuf.Reflection.OriginalName("Circle")] Circle = 67,
		[Google.Protobuf.Reflection.OriginalName("WeaponAttachmentSync")] WeaponAttachmentSync = 68,
		[Google.Protobuf.Reflection.OriginalName("WeaponReload")] WeaponReload = 69,
		[Google.Protobuf.Reflection.OriginalName("GunAmmo")] GunAmmo = 70,
		/// <summary>
		/// This is the highest value, 71, so the next new message would take 72.
		/// </summary>
		[Google.Protobuf.Reflection.OriginalName("GunAimState")] GunAimState = 71,
	}
}
