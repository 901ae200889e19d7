/*
 * Owns the client's single network connection, sends incoming socket events to game handlers, and
 * offers static helpers to connect, send, pause and sync time. DoInit creates the ClientNet and
 * caches its sender, receiver and client; OnStart then registers the receiver callbacks, so it
 * must run after DoInit. Update pumps the connection every frame, and that pump is what fires the
 * registered callbacks. The connect, connect-failed and close callbacks share m_NetOn and
 * m_ManualClose with ShutDown, which tells an intended close from an unexpected one. The static
 * members go through inst and its m_Net, so they need DoInit to have run.
 */
using System;
using WelvoLor;
using WelvoLor.Interface;

namespace NFramework
{
    /// <summary>
    /// Implements ISockCallee because inst is passed to ClientNet.Init, which reports connect
    /// results and closes back through the on_* methods.
    /// </summary>
    public class NetworkManager : Manager<NetworkManager>, ISockCallee
    {
        /// <summary>
        /// Fed by custom message 355 through OnSyncServerTime and started by SyncTime.
        /// </summary>
        SyncTimestamp m_SyncTimestamp = new SyncTimestamp();

        /// <summary>
        /// Created in DoInit and pumped by Update; Pause and Resume are no-ops while it is null.
        /// </summary>
        ClientNet m_Net;
        IGameSender m_NetSender;
        IGameReceiver m_NetRecver;
        IGameClient m_GameClient;

        /// <summary> 当前网络是否连上，如果在通知处理后才设置，可能会导致当前状态为错误状态 </summary>
        bool m_NetOn = false;

        /// <summary> 是否主动断开的 </summary>
        bool m_ManualClose = false;

        bool isPing = false;

        /// <summary>
        /// Resets the manual flag so a later close that did not come from ShutDown is treated as
        /// unexpected; the event carries the state as a string, e.g. "True".
        /// </summary>
        public bool on_connected(string addr, int port)
        {
            m_NetOn = true;
            m_ManualClose = false;
            NEventSystem.UI.Trigger(EventKeyUI.ServerConnect, m_NetOn.ToString());
            return true;
        }

        /// <summary>
        /// The failure path uses the same UI event as success, with "False" as its argument.
        /// </summary>
        public bool on_connect_failed(string addr, int port)
        {
            m_NetOn = false;
            m_ManualClose = false;
            NEventSystem.UI.Trigger(EventKeyUI.ServerConnect, m_NetOn.ToString());
            return true;
        }

        /// <summary>
        /// Reached both from the socket callee and from the E_ON_CLOSE event through OnSocketClose.
        /// </summary>
        public bool on_close()
        {
            m_NetOn = false;

            // A close that did not come from ShutDown shows this alert, and its callback quits the application.
            if (!m_ManualClose)
                NUIInternal.UIMessageBox.Alert("Relogged_in", 
                    () => { Helper.QuitApplication(); });

            // The argument is the manual flag, which ShutDown set to true and which stays true
            // until the next connect attempt reports back.
            NEventSystem.UI.Trigger(EventKeyUI.ServerDisConnect, m_ManualClose.ToString());
            return true;
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();

            // ShutDown marks the close as manual, so destroying the manager shows no alert.
            ShutDown();
        }

        protected override void DoInit()
        {
            base.DoInit();

            // The new ClientNet gets inst as its callee; the sender, receiver and client below can
            // only be fetched after Init.
            inst.m_Net = new ClientNet();
            inst.m_Net.Init(String.Empty, inst);

            m_NetSender = m_Net.GetGameSock().GetGameSender();
            m_NetRecver = m_Net.GetGameSock().GetGameReceiver();
            m_GameClient = m_Net.GetGameClient();
        }

        protected override void OnStart()
        {
            base.OnStart();

            // Events sent to OnIgnore are received and then dropped with no effect.
            m_NetRecver.RegisterCallBack(SocketEvent.E_ON_SET_LOGIN_STRING, OnIgnore);
            m_NetRecver.RegisterCallBack(SocketEvent.E_ON_RECORD_CLEAR, OnIgnore);
            m_NetRecver.RegisterCallBack(SocketEvent.E_ON_CREATE_VIEW, OnIgnore);
            m_NetRecver.RegisterCallBack(SocketEvent.E_ON_DELETE_VIEW, OnIgnore);
            m_NetRecver.RegisterCallBack(SocketEvent.E_ON_ADD_MORE_OBJECT, OnIgnore);
            m_NetRecver.RegisterCallBack(SocketEvent.E_ON_REMOVE_MORE_OBJECT, OnIgnore);
            m_NetRecver.RegisterCallBack(SocketEvent.E_ON_LINK_TO, GameManager.OnLinkTo);
            m_NetRecver.RegisterCallBack(SocketEvent.E_ON_UN_LINK, OnIgnore);

            // Server errors, socket errors and closes each go to a local handler that logs and
            // raises a UI event.
            m_NetRecver.RegisterCallBack(SocketEvent.E_ON_ERROR_CODE, OnServerNtfError);
            m_NetRecver.RegisterCallBack(SocketEvent.E_ON_SOCKET_ERROR, OnSocketError);
            m_NetRecver.RegisterCallBack(SocketEvent.E_ON_CLOSE, OnSocketClose);

            m_NetRecver.RegisterCallBack(SocketEvent.E_ON_PROPERTY_TABLE, OnRecvPropertyTable);
            m_NetRecver.RegisterCallBack(SocketEvent.E_ON_RECORD_TABLE, OnRecvRecordTable);

            m_NetRecver.RegisterCallBack(SocketEvent.E_ON_LOGIN_SUCCEED, NNetLogic.MsgLogin.OnResponseLogin);

            m_NetRecver.RegisterCallBack(SocketEvent.E_ON_ENTRY_SCENE, OnRecvEntryScene);
            m_NetRecver.RegisterCallBack(SocketEvent.E_ON_ADD_OBJECT, GameManager.OnAddObject);
            m_NetRecver.RegisterCallBack(SocketEvent.E_ON_BEFORE_REMOVE_OBJECT, GameManager.OnBeforeRemoveObject);
            m_NetRecver.RegisterCallBack(SocketEvent.E_ON_REMOVE_OBJECT, GameManager.OnRemoveObject);
            m_NetRecver.RegisterCallBack(SocketEvent.E_ON_SCENE_PROPERTY, GameManager.OnScenePropertySync);
            m_NetRecver.RegisterCallBack(SocketEvent.E_ON_SCENE_PROPERTY_CHANGE, GameManager.OnScenePropertyChanged);
            m_NetRecver.RegisterCallBack(SocketEvent.E_ON_SCENEOBJECT_PROPERTY, GameManager.OnSceneObjectPropertySync);
            m_NetRecver.RegisterCallBack(SocketEvent.E_ON_SCENEOBJECT_PROPERTY_CHANGE, GameManager.OnSceneObjectPropertyChanged);
            m_NetRecver.RegisterCallBack(SocketEvent.E_ON_VIEW_OBJECT_PROPERTY, GameManager.OnViewObjectProperty);
            m_NetRecver.RegisterCallBack(SocketEvent.E_ON_VIEW_OBJECT_PROPERTY_CHANGE, GameManager.OnViewObjectPropertyChange);
            m_NetRecver.RegisterCallBack(SocketEvent.E_ON_VIEW_ADD, GameManager.OnViewAdd);
            m_NetRecver.RegisterCallBack(SocketEvent.E_ON_VIEW_REMOVE, GameManager.OnViewRemove);
            m_NetRecver.RegisterCallBack(SocketEvent.E_ON_RECORD_CLEAR, GameManager.OnRecordClear);
            m_NetRecver.RegisterCallBack(SocketEvent.E_ON_RECORD_ADD_ROW, GameManager.OnRecordAdd);
            m_NetRecver.RegisterCallBack(SocketEvent.E_ON_RECORD_REMOVE_ROW, GameManager.OnRecordRemove);
            m_NetRecver.RegisterCallBack(SocketEvent.E_ON_VIEWOBJ_RECORD_ADD_ROW, GameManager.OnViewobjRecordAdd);
            m_NetRecver.RegisterCallBack(SocketEvent.E_ON_VIEWOBJ_RECORD_REMOVE_ROW, GameManager.OnViewobjRecordRemove);
            m_NetRecver.RegisterCallBack(SocketEvent.E_ON_RECORD_SINGLE_GRID, GameManager.OnRecordSingleGridUpdate);
            // Single-grid and whole-grid record updates share one handler.
            m_NetRecver.RegisterCallBack(SocketEvent.E_ON_RECORD_GRID, GameManager.OnRecordSingleGridUpdate);
            m_NetRecver.RegisterCallBack(SocketEvent.E_ON_LOCATION, GameManager.OnSyncLocation);
            // Location and moving events both end in the same location sync.
            m_NetRecver.RegisterCallBack(SocketEvent.E_ON_MOVING, GameManager.OnSyncLocation);
           // 影子
            m_NetRecver.RegisterCallBack(SocketEvent.E_ON_FPS_CHARACTER_MOVING, NBattle.BattleWorldEngine.OnSyncNetShadowData);
            m_NetRecver.RegisterCallBack(SocketEvent.E_ON_FPS_CHARACTER_EYE_FIELD, NBattle.BattleWorldEngine.OnSyncNetShadowData);
            m_NetRecver.RegisterCallBack(SocketEvent.E_ON_FPS_CHARACTER_POSE, NBattle.BattleWorldEngine.OnSyncNetShadowData);

            // Custom messages go to CustomSystem, which calls the handler registered below for the
            // message id.
            m_NetRecver.RegisterCallBack(SocketEvent.E_ON_CUSTOM, CustomSystem.OnResponse);

            // 注册自代处理消息
            CustomSystem.RegistCustomCallback(512, NNetLogic.MsgCloneScene.OnResponse);
            // Each number is a custom message id mapped to its handler; 355 is consumed here to
            // sync server time.
            CustomSystem.RegistCustomCallback(311, GameManager.OnCharacterLeavePlane);
			CustomSystem.RegistCustomCallback(452, GameManager.OnWeaponStateChange);
			CustomSystem.RegistCustomCallback(453, GameManager.OnItemStateChange);
			CustomSystem.RegistCustomCallback(355, OnSyncServerTime);
			CustomSystem.RegistCustomCallback(700, GameManager.OnFight);
			CustomSystem.RegistCustomCallback(740, GameManager.OnAddSupplyPlane);
			CustomSystem.RegistCustomCallback(741, GameManager.OnAddSupplyBox);
			CustomSystem.RegistCustomCallback(730, GameManager.OnBombMessage);

			CustomSystem.RegistCustomCallback(353, GameManager.OnUIMsg);
			CustomSystem.RegistCustomCallback(600, GameManager.OnSceneTeamStateChange);
			CustomSystem.RegistCustomCallback(601, GameManager.OnRlive);
			CustomSystem.RegistCustomCallback(742, GameManager.KillerID);

			CustomSystem.RegistCustomCallback(315, GameManager.OnFinalPlaneTakeOff);

            // Each of these modules registers its own network callbacks after the shared ones
            // above.
            FriendShipData.RegistNetCallbacks();
			RequestModule.RegistNetCallbacks();
			ServerSysInfo.RegistNetCallbacks();
			TeamModule.RegistNetCallbacks();
        }

        void OnIgnore(VarList args)
        {
        }

        /// <summary>
        /// Static so it can be registered as a plain callback; it reads server milliseconds as an
        /// Int64 at argument index 3 and passes them to the shared timestamp.
        /// </summary>
        public static void OnSyncServerTime(VarList args)
        {
            Int64 serverMilliSec = args.GetInt64(3);
            inst.m_SyncTimestamp.OnServerTime(serverMilliSec);
        }

        /// <summary>
        /// 服务端发生了错误
        /// </summary>
        void OnServerNtfError(VarList args)
        {
            // The error code is at argument index 0; it is logged, then forwarded to the UI as an
            // int.
            int nErrorCode = args.GetInt(0);
            UnityEngine.Debug.LogErrorFormat("NetworkManager.OnError ErrorCode[{0}]", nErrorCode);

            NEventSystem.UI.Trigger(EventKeyUI.ErrorEvent, nErrorCode);
        }

        /// <summary>
        /// 网络中发生了错误
        /// </summary>
        void OnSocketError(VarList args)
        {
            // The socket error type is at index 0 and its message at index 1; both go to the log
            // and the UI event.
            int nErrorType = args.GetInt(0);
            string strMsg = args.GetString(1);

            LogManager.LogError("Error, OnSocketError error_type: ", nErrorType,
                                               " error_msg:", strMsg);

            NEventSystem.UI.Trigger(EventKeyUI.SocketError, nErrorType, strMsg);
        }

        void OnSocketClose(VarList args)
        {
            on_close();
        }

        void OnRecvPropertyTable(VarList args)
        {
            // Only writes each property's name, type and count to the debug log; nothing is
            // stored.
            for (int i = 0; i < m_NetRecver.GetPropDataCount(); i++)
            {
                var data = m_NetRecver.GetPropDataByIndex(i);
                LogManager.LogDebug(data.strName, "\t", data.nType, "\t", data.nCount);
            }
        }

        void OnRecvRecordTable(VarList args)
        {
            // Logs each record's name and column count, then one line per column type entry.
            for (int i = 0; i < m_NetRecver.GetRecDataCount(); i++)
            {
                var data = m_NetRecver.GetRecDataByIndex(i);
                LogManager.LogDebug(data.strName, "\t", data.nCols);
                foreach (var kv in data.ColTypes)
                    LogManager.LogDebug(kv.Key, "\t", kv.Value);
            }
        }

        /// <summary>
        /// Set when the scene entry arrives and cleared by SendReady, so READY goes out at most
        /// once per scene entry.
        /// </summary>
        bool m_RecvEntryScene = false;
        void OnRecvEntryScene(VarList args)
        {
            m_RecvEntryScene = true;

            GameManager.OnEntryScene(args);
        }

        /// <summary>
        /// Without this per-frame pump no network callback would run.
        /// </summary>
        private void Update()
        {
            if (m_Net != null)
            {
                m_Net.Excutue();
            }
        }

        public static void Connect()
        {
            LogManager.LogDebug("NetworkManager.Connect: ", ChannelManager.ServerHost, ":", ChannelManager.ServerPort);
            // Shutting down first marks the old connection's close as manual, so reconnecting
            // raises no relog alert.
            ShutDown();
            inst.m_Net.GetGameSock().Connect(ChannelManager.ServerHost, ChannelManager.ServerPort);
        }

        public static void ShutDown()
        {
            // The flag is set before the shutdown call so that a close reported during ShutDown
            // already counts as manual.
            inst.m_ManualClose = true;
            inst.m_Net.ShutDown(true);
        }

        /// <summary>
        /// Null-guarded, unlike ShutDown, so it is harmless before DoInit.
        /// </summary>
        public static void Pause()
        {
            LogManager.LogDebug("NetworkManager.Pause");
            if (inst.m_Net != null)
            {
                inst.m_Net.Pause();
            }
        }

        public static void Resume()
        {
            LogManager.LogDebug("NetworkManager.Resume");
            if (inst.m_Net != null)
            {
                inst.m_Net.Resume();
            }
        }

        /// <summary>
        /// Callers write the message id byte and payload into this writer, then pass it to Send or
        /// the sender.
        /// </summary>
        public static StreamByteWriter GetSender()
        {
            return inst.m_NetSender.GetSender();
        }

        public static IGameReceiver GameData
        {
            get
            {
                return inst.m_NetRecver;
            }
        }

        public static IGameClient GameClient
        {
            get
            {
                return inst.m_GameClient;
            }
        }

        /// <summary>
        /// Sends whatever the writer holds; the message id byte must already be in ar, as SendReady
        /// and SendCustom write it first.
        /// </summary>
        public static void Send(int msgid, ref StreamByteWriter ar)
        {
            inst.m_NetSender.Send(ar);
        }

        public static void SendCustom(string msgid, ref VarList args)
        {
            // Every custom send is logged except those whose first argument is 521.
            if (args.GetInt(0) != 521)
                LogManager.LogDebug("SendCustom msg: ", msgid, " args:", args);

            StreamByteWriter ar = NetworkManager.GetSender();
            // The wire layout is the CLIENT_CUSTOM id byte followed by the serialized VarList.
            ar.WriteInt8(GlobalClineMsgId.CLIENT_CUSTOM);
            ar.AddMsgVarList(ref args);
            inst.m_NetSender.Send(ar);

            // The list is collected after sending, so callers should treat args as handed over.
            args.Collect();
        }

        public static void SendReady()
        {
            // Does nothing unless a scene entry has arrived since the last READY.
            if (!inst.m_RecvEntryScene)
                return;

            inst.m_RecvEntryScene = false;
            StreamByteWriter ar = GetSender();
            ar.WriteInt8(GlobalClineMsgId.CLIENT_READY);
            Send(GlobalClineMsgId.CLIENT_READY, ref ar);
        }

        public static void SyncTime(bool isPing = false)
        {
            // The ping mode is set before Start so that Start sees it.
            inst.m_SyncTimestamp.isPing = isPing;
            inst.m_SyncTimestamp.Start();
        }
    }
}
