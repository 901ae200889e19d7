namespace WelvoLor
{
    /// <summary>
    /// Client message ids: the first byte of every client message body.
    /// </summary>
    public static class GlobalClineMsgId
    {
        public const int CLIENT_LOGIN = 1;
        public const int CLIENT_CREATE_ROLE = 2;
        public const int CLIENT_CHOOSE_ROLE = 3;
        public const int CLIENT_READY = 4;
        public const int CLIENT_CUSTOM = 5;
    }

    public static class NetGameConstDefine
    {
        /// <summary>
        /// The movement sync messages; the server relays their bodies to the other players as
        /// FPS_CHARACTER_MOVING/EYE_FIELD/POSE.
        /// </summary>
        public enum EGameMsg
        {
            EGameMsg_Client_Sync2_Full = 20,
            EGameMsg_Client_Sync2_Eye = 21,
            EGameMsg_Client_Sync2_Status = 22,
        }
    }
}
