/*
 * Reads a channel description from a text resource named after the running platform and splits it
 * on '|'. It builds an IChannel by type name through reflection, stores the server fields, and
 * exposes them through static properties on the singleton. Reset re-parses a supplied string with
 * the same layout. Channel_None is an IChannel that only records the name given to Init.
 */
using UnityEngine;
using System;
using System.Reflection;
using WelvoLor;

namespace NChannel
{
    /// <summary>
    /// 一个空渠道
    /// </summary>
    public class Channel_None : IChannel
    {
        public string ChannelName
        {
            get; private set;
        }

        public void Init(string channalName)
        {
            ChannelName = channalName;
        }
    }
}

namespace NFramework
{
    using NChannel;
    /// <summary>
    /// 渠道管理
    /// </summary>
    public class ChannelManager : Manager<ChannelManager>
    {
        /// <summary>
        /// Unity编辑器模式下的渠道名
        /// </summary>
        public const string EditorChannelName = "Editor";

        //版本号
        string m_strVersion;
        //当前渠道
        IChannel m_channel;
        //资源服务器
        string m_ResServerHost;
        int m_ResServerPort;

        string m_ServerID;

        string m_LoginServeAddr;

        string m_channelString;
        /// <summary>
        /// Returns the raw '|' string that DoInit or Reset last parsed.
        /// </summary>
        public static string channelString
        {
            get { return inst.m_channelString; }
        }

        /// <summary>
        /// 当前的渠道名
        /// </summary>
        public static string ChannelName { get { return inst == null ? EditorChannelName : inst.m_channel.ChannelName; } }

        /// <summary>
        /// 是否是编辑器模式下的渠道,Editor是默认渠道
        /// </summary>
        public static bool IsEditorChannelName { get { return ChannelName.Equals(EditorChannelName); } }

        protected override void DoInit()
        {
            base.DoInit();
            Debug.Log("ChannelManager init  ");
            // Stops the screen from dimming for the whole session.
            Screen.sleepTimeout = SleepTimeout.NeverSleep;
            //创建渠道
            TextAsset text = (TextAsset)Resources.Load(string.Format("Data/channel-{0}", Application.platform.ToString()));
            m_channelString = text.text;
            // Expected layout is class|channelName|host|port|serverId|loginAddr; for example
            // "Channel_None|Editor|host|8080|1|addr" yields a Channel_None named Editor on port
            // 8080.
            string[] strSplit = text.text.Split('|');
            // The first field is resolved as a type in the NChannel namespace and built with its
            // parameterless constructor, so any class named there needs one and must implement
            // IChannel.
            m_channel = Type.GetType(string.Format("NChannel.{0}", strSplit[0])).GetConstructor(Type.EmptyTypes).Invoke(null) as IChannel;
            m_channel.Init(strSplit[1]);
            //获取服务器地址
            m_ResServerHost = strSplit[2];
            // int.Parse throws if the fourth field is not an integer.
            m_ResServerPort = int.Parse(strSplit[3]);
            m_ServerID = strSplit[4];

            m_LoginServeAddr = strSplit[5];
            
            
            // The version string comes from its own resource, not from the channel string.
            TextAsset asset = (TextAsset)Resources.Load("Data/version");
            m_strVersion = asset.text;
            Debug.Log("ChannelManager init over ");
        }

        /// <summary>
        /// Re-parses a channel string with the same six-field layout as DoInit and replaces the
        /// channel and server fields on the live instance; the version and the sleep timeout are
        /// left unchanged.
        /// </summary>
        public static void Reset(string channelString)
        {
            inst.m_channelString = channelString;
            string[] strSplit = inst.m_channelString.Split('|');
            inst.m_channel = Type.GetType(string.Format("NChannel.{0}", strSplit[0])).GetConstructor(Type.EmptyTypes).Invoke(null) as IChannel;
            inst.m_channel.Init(strSplit[1]);
            //获取服务器地址

            inst.m_ResServerHost = strSplit[2];
            inst.m_ResServerPort = int.Parse(strSplit[3]);
            inst.m_ServerID = strSplit[4];
            inst.m_LoginServeAddr = strSplit[5];
        }

        /// <summary>
        /// 获取服务器地址
        /// </summary>
        public static string ServerHost { get { return inst.m_ResServerHost; } }

        /// <summary>
        /// 获取服务器端口号
        /// </summary>
        public static int ServerPort { get { return inst.m_ResServerPort; } }

        /// <summary>
        /// 当前服务器ID
        /// </summary>
        public static string ServerID { get { return inst.m_ServerID; } }

        /// <summary>
        /// 登录地址
        /// </summary>
        public static string LoginServeAddr { get { return inst.m_LoginServeAddr; } }
    }
}
