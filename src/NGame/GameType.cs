/*
 * Abstract game kind: each subclass fixes one enum value and builds its game through NewGame,
 * while the properties classify the kind.
 */
using NFramework;

namespace NGame
{
	public abstract class GameType 
	{
		protected enum EGameType
		{
			Invalid			= 0,							// 非法
			Transit,
			Login,											// 登录阶段
			CreatRole,										// 角色创建
			Home,											// 大厅
			Battle_PVP_1,		                            // 1v1战斗阶段
		}

		EGameType m_GameType;

		public abstract GameBase NewGame( object gameParam );
		
		protected GameType( EGameType _GameType )
		{
			m_GameType = _GameType;
		}

		public bool IsBattleGame
		{
			get { return m_GameType == EGameType.Battle_PVP_1; }
		}

		public bool IsNetworkGame
		{
			// True for every kind except Transit, Invalid included.
			get { return m_GameType != EGameType.Transit; }
		}
	}
}
