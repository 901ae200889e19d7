namespace WelvoLor.Interface
{
    /// <summary>
    /// The client's copy of the server objects: the current scene with its objects, the views
    /// (bags) and which object is the player.
    /// </summary>
    public interface IGameClient
    {
        IGameScene GetCurrentScene();

        /// <summary>Null when the scene holds no such object.</summary>
        IGameSceneObj GetSceneObj(string ident);

        IGameSceneObj GetCurrentPlayer();

        ObjectID PlayerIdent();

        bool IsPlayer(string ident);

        IGameView GetView(string viewIdent);

        IGameViewObj GetViewObj(string viewIdent, string objIdent);

        /// <summary>
        /// Adds an object the client learnt of by a custom message: [2] ident, [3..5] position,
        /// [6..8] destination, [9] speed.
        /// </summary>
        void AddSceneObj(VarList args, int configID);
    }

    public interface IGameScene : IGameObj
    {
    }

    /// <summary>
    /// An object in the scene. Orient is in radians; mode 0 is standing still.
    /// </summary>
    public interface IGameSceneObj : IGameObj
    {
        float GetPosiX();
        float GetPosiY();
        float GetPosiZ();
        float GetOrient();
        float GetDestX();
        float GetDestY();
        float GetDestZ();
        float GetMoveSpeed();
        int GetMode();

        void SetLocation(float x, float y, float z, float orient);

        /// <summary>The latest movement sync data (an NShadowTrace.NetShadowData).</summary>
        object GetCachedData();

        bool IsRole { get; }

        bool IsAI { get; }
    }

    /// <summary>A container of objects, such as the bag and the equipment.</summary>
    public interface IGameView : IGameObj
    {
        /// <summary>Appends the idents of the objects as strings.</summary>
        void GetViewObjList(ref VarList result);

        IGameViewObj GetViewObjByIdent(string ident);
    }

    public interface IGameMsgHander
    {
    }
}
