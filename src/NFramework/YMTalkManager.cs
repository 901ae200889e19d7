/*
 * Creates and owns the YouMe voice components and gives static access to real-time voice chat. On
 * start it creates a real-time and a spontaneous speech component, each on its own
 * scene-persistent GameObject, stores them in a static dictionary keyed by YMTalkType, then sets
 * up their callbacks and starts SDK initialisation. IsInitSuccess is set only from the SDK's
 * success callback, so it may become true after OnStart returns. The static join, leave and
 * dispose methods go through the cached real-time component and rely on OnStart having filled the
 * dictionary first. On destroy every stored component is uninitialised.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using YouMeVoiceAPIDefine;
using WelvoLor;
using NBattle;

namespace NFramework
{
    /// <summary>
    ///YuMe语音 
    /// </summary>
    public class YMTalkManager : Manager<YMTalkManager>
    {
        private static YMRealTimeSpeech ymRealTimeSpeech;            
        /// <summary>
        /// Fetches the real-time component from the dictionary on first use and caches it; if the
        /// lookup returns null, the field stays null and the lookup is tried again on the next
        /// access.
        /// </summary>
        public static YMRealTimeSpeech m_ymRealTimeSpeech
        {
            get
            {
                if (ymRealTimeSpeech == null)
                {
                    ymRealTimeSpeech = (YMRealTimeSpeech)GetYmTalkInst(YMTalkType.RealTimeSpeech); 
                }

                return ymRealTimeSpeech;
            }
        }
        protected override void OnStart()
        {
            base.OnStart();

            // The order matters: callbacks and SDK initialisation both loop over the dictionary,
            // so the components must be created first.
            CreateYmObjAndInitYmDict();
            InitCallBack();
            InitYMTalkSDK();
        }

        void CreateYmObjAndInitYmDict()
        {
            InitYmTalkDict(YMTalkType.RealTimeSpeech);
            InitYmTalkDict(YMTalkType.SpontaneousSpeech);
        }
        void InitCallBack()
        {


            if (YmTalkDict == null || YmTalkDict.Count == 0)
            {
                LogManager.LogWarningFormat("Not Found YMTalk Instance"); 
                return; 
            }

            foreach (var item in YmTalkDict)
            {
                if (!YmTalkDict.ContainsKey(item.Key)) {

                    LogManager.LogWarningFormat("Not Found {0} Instance",item.Key); 
                    continue;
                }
                item.Value.InitCallBack(); 
            }

        }
        void InitYMTalkSDK()
        {
            if (YmTalkDict == null || YmTalkDict.Count == 0)
            {
                LogManager.LogWarningFormat("Not Found YMTalk Instance");
                return;
            }

            foreach (var item in YmTalkDict)
            {
                if (!YmTalkDict.ContainsKey(item.Key))
                {
                    LogManager.LogWarningFormat("Not Found {0} Instance", item.Key); 
                    continue;
                }

                // The first delegate logs any SDK error text; the second runs on success and marks
                // that component ready, which YMVoiceJoinChannel and Dispose check.
                item.Value.InitSDK((x) => {
                      LogManager.LogWarningFormat(x); 
                 },()=> {


                     item.Value.IsInitSuccess = true; 
                 }); 

            }
        }
        public void UnInitYmTalkSDK()
        {

            if (YmTalkDict == null || YmTalkDict.Count == 0)
            {
                LogManager.LogWarningFormat("Not Found YMTalk Instance");
                return;
            }

            foreach (var item in YmTalkDict)
            {
                if (!YmTalkDict.ContainsKey(item.Key))
                {
                    LogManager.LogWarningFormat("Not Found {0} Instance", item.Key);
                    continue;
                }

                // Errors are logged and no success action is passed.
                item.Value.UnInitSDK((x) => {
                    LogManager.LogErrorFormat(x); 
                }, null); 

            }

        }
        protected override void OnDestroy()
        {
            // SDK teardown runs before the base manager's own destroy logic.
            UnInitYmTalkSDK(); 
            base.OnDestroy();
        }

        /// <summary>
        /// Static, so the components are shared across all access through the static methods and
        /// outlive a single manager instance.
        /// </summary>
        static Dictionary<YMTalkType, YMTalkBase> YmTalkDict = new Dictionary<YMTalkType, YMTalkBase>();
        /// <summary>
        /// Logs an error and returns null when the dictionary is empty or has no entry for the
        /// type.
        /// </summary>
        public static YMTalkBase GetYmTalkInst(YMTalkType talkType)
        {
            if (YmTalkDict == null || YmTalkDict.Count == 0)
            {
                LogManager.LogErrorFormat("Not Found YMTalk Instance");
                return null;
            }

            YMTalkBase _ymTalk;

            if (YmTalkDict.TryGetValue(talkType, out _ymTalk))
            {
                return _ymTalk; 
            }
            LogManager.LogErrorFormat("Not Found {0}Instance in YMTalk Dictionary", talkType);
            return null;
        }

        void InitYmTalkDict(YMTalkType YmtalkType)
        {
            YMTalkBase _ymbase = null; 
            // A type that is already stored returns early, so a repeated call does not create a
            // second GameObject.
            if (YmTalkDict.ContainsKey(YmtalkType))
            {
                return; 
            }

            switch (YmtalkType)
            {
                case YMTalkType.RealTimeSpeech:
                    _ymbase = CreateYmTalkObj<YMRealTimeSpeech>(YmtalkType.ToString());
                    break;
                case YMTalkType.SpontaneousSpeech:
                    _ymbase = CreateYmTalkObj<YMSpontaneousSpeech>(YmtalkType.ToString());
                    break;
                // Any other type leaves _ymbase null, which is logged below and nothing is added.
                default:
                    break;
            }
            if (_ymbase == null)
            {
                LogManager.LogErrorFormat("This {0} is not Instance", YmtalkType);
                return; 
            }
           
            YmTalkDict.Add(YmtalkType, _ymbase);
        }
        /// <summary>
        /// Creates a new GameObject named after the talk type, adds the component and marks the
        /// object to survive scene loads.
        /// </summary>
        T CreateYmTalkObj<T>(string ObjName) where T : Component
        {
            GameObject _ymObj = new GameObject(ObjName);
            T _ymTalk = _ymObj.AddComponent<T>();
            UnityEngine.Object.DontDestroyOnLoad(_ymObj);
            return _ymTalk;
        }
        /// <summary>
        /// Reset to true by LeaveChannel and Dispose.
        /// </summary>
        public static bool m_InitYMTalk = true; 
        /// <summary>
        /// 加入频道
        /// </summary>
        /// <param name="strChatRoomID"></param>
        public static void YMVoiceJoinChannel(string strChatRoomID,
                                                YMRealTimeTalkCallBack.RealTimeEventDeletate JoinHandle = null)
        {
            // Single battle mode never joins voice. If the SDK is not initialised yet, IsJoin is
            // only cleared.
            if (BattleInfo.BattleMode != EBattleMode.Single)
            {
                if (m_ymRealTimeSpeech.IsInitSuccess)
                {
                    if (JoinHandle == null)
                    {
                        // Without a caller handler, YmJoinEvent handles join results; a caller
                        // handler replaces it, so YmJoinEvent's microphone and VAD setup then does
                        // not run.
                        m_ymRealTimeSpeech.m_callback.onJoinState = YmJoinEvent;
                    }
                    else
                    {
                        m_ymRealTimeSpeech.m_callback.onJoinState = JoinHandle;
                    }

                    // The local player's ident is the voice user ID. The failure delegate clears
                    // IsJoin and logs the error; the join result itself arrives through
                    // onJoinState.
                    m_ymRealTimeSpeech.JoinChannelSingleMode(SceneObjectManager.LocalPlayerIdent.ToString(), strChatRoomID, false, (x) => {
                        m_ymRealTimeSpeech.IsJoin = false;

                        LogManager.LogErrorFormat(x);
                   
                    }, null);

                }
                else
                {
                    m_ymRealTimeSpeech.IsJoin = false; 
                }
            }
        }
        private static void YmJoinEvent(YouMe.YouMeEvent eventType)
        {
            // Only a successful join marks the channel joined, enables the mic level callback with
            // 10 and VAD callbacks, clears strChannelName and raises the UI join-success event;
            // every other event marks it not joined.
            if (eventType == YouMe.YouMeEvent.YOUME_EVENT_JOIN_OK)
            {
                m_ymRealTimeSpeech.IsJoin = true;
                m_ymRealTimeSpeech.SetMicLevelCallback(10);
                m_ymRealTimeSpeech.SetVadCallbackEnable(true);
                m_ymRealTimeSpeech.strChannelName = string.Empty;

                NEventSystem.UI.Trigger(EventKeyUI.YMJoinSuccess);
            }
            else
            {
                m_ymRealTimeSpeech.IsJoin = false;
            }
        }
        /// <summary>
        /// 离开频道
        /// </summary>
        public static void LeaveChannel()
        {
            // The leave request reports errors through the delegate, while the joined flag and
            // both mutes are set at once without waiting for its result.
            m_ymRealTimeSpeech.LeaveChannel((x) => {
                LogManager.LogErrorFormat(x);
            });
            m_ymRealTimeSpeech.IsJoin = false;
            m_InitYMTalk = true;
            m_ymRealTimeSpeech.SetMicrophoneMute(true);
            m_ymRealTimeSpeech.SetSpeakerMute(true);
        }
        /// <summary> 
        /// 销毁
        /// </summary>
        public static void Dispose()
        {
            // Nothing happens unless the SDK finished initialising. Otherwise the join handler is
            // detached and the mic level callback is set to 0 before the channel is left.
            if (m_ymRealTimeSpeech.IsInitSuccess)
            {
                m_InitYMTalk = true;
                m_ymRealTimeSpeech.IsJoin = false;
                m_ymRealTimeSpeech.SetMicrophoneMute(true);
                m_ymRealTimeSpeech.SetSpeakerMute(true);
                m_ymRealTimeSpeech.m_callback.onJoinState = null;
                m_ymRealTimeSpeech.SetMicLevelCallback(0);
                m_ymRealTimeSpeech.LeaveChannel((x) => {
                    LogManager.LogErrorFormat(x);
                });
            }
        }
    } 
}
