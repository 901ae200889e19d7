/*
 * Keeps game-wide flags for global pause, enemy pause, battle end and skipping the opening in
 * static fields that all start false. Every caller reads and writes the same values through these
 * accessors, and nothing here resets them.
 */
using UnityEngine;

public class IGameHelp
{
    // 全局暂停
    private static bool mGamePause = false;
    private static bool mEnemyPause = false;
    private static bool mBattleEnd = false;
    // 是否跳过开场白
    private static bool mSkipLoading = false;

    public static bool GetGamePause()
    {
        return mGamePause;
    }

    public static void SetGamePause(bool b)
    {
        mGamePause = b;
    }

    public static bool GetEnemyPause()
    {
        return mEnemyPause;
    }
    public static void SetEnemyPause(bool b)
    {
        mEnemyPause = b;
    }


    /// <summary>
    /// Wraps the battle-end flag as a property. It only stores the value and starts a battle or
    /// ends nothing itself.
    /// </summary>
    public static bool BattleEnd
    {
        get
        {
            return mBattleEnd;
        }
        set
        {
            mBattleEnd = value;
        }
    }

    public static bool Skip
    {
        get
        {
            return mSkipLoading;
        }
        set
        {
            mSkipLoading = value;
        }
    }
}
