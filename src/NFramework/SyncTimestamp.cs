/*
 * Estimates the offset between the local and server clocks, and the network round-trip time, from
 * repeated request and response pairs. Start sends the first request. Each OnServerTime call fills
 * the current sample and sends the next request until ten samples exist. It then drops the largest
 * and smallest values, averages the middle eight, blends the result with the previous round, and
 * writes it to TimeManager. With isPing set, a single response only updates TimeManager.NetRTT.
 * Responses that arrive while no sync is running are ignored.
 */
using NFramework;
using WelvoLor;
using System.Collections.Generic;
using UnityEngine;

namespace NFramework
{
    /// <summary>
    /// 时间戳
    /// </summary>
    class SyncTimestamp
    {
        /// <summary>
        /// 当前Index
        /// </summary>
        int m_Index = 0;

        /// <summary>
        /// 同步数量
        /// </summary>
        const int m_Count = 10;

        /// <summary>
        /// 平均时差
        /// </summary>
        long m_AvgTimestampCorrectWithServer = 0;

        /// <summary>
        /// 平均网络RTT
        /// </summary>
        long m_AvgNetRTT = 0;
        /// <summary>
        /// When true, the next response ends the sync after updating only the round-trip time,
        /// without advancing the index, averaging, or calling OnSyncServerTime.
        /// </summary>
        public bool isPing = false;

        /// <summary>
        /// 同步数据列表
        /// </summary>
        List<SyncData> m_SyncDatas = null;

        /// <summary>
        /// 构造
        /// </summary>
        public SyncTimestamp()
        {
            // Ten SyncData objects are allocated once and overwritten in each round.
            m_SyncDatas = new List<SyncData>(m_Count);
            for (int i = 0; i < m_SyncDatas.Capacity; ++i)
            {
                m_SyncDatas.Add(new SyncData());
            }
        }

        /// <summary>
        /// 同步中
        /// </summary>
        public bool InSync { get; private set; }

        /// <summary>
        /// 开启同步
        /// </summary>
        public void Start()
        {
            // A second Start while a round is running does nothing; otherwise sampling restarts at
            // index 0.
            if (!InSync)
            {
                InSync = true;
                m_Index = 0;
                Request();
            }
        }

        /// <summary>
        /// 请求
        /// </summary>
        void Request()
        {
            // The send time is stored in the sample slot that the matching response will fill.
            m_SyncDatas[m_Index].localSendTimestamp = TimeManager.LocalTimestampOnFixedUpdate;
            VarList varlist = VarList.Alloc();
            varlist.AddInt(521);
            NetworkManager.SendCustom("CLIENT_CUSTOMMSG_GET_SERVERTIME", ref varlist);
        }

        /// <summary>
        /// 响应返回
        /// </summary>
        /// <param name="serverTimestamp"></param>
        public void OnServerTime(long serverTimestamp)
        {
            if (InSync)
            {
                SyncData syncData = m_SyncDatas[m_Index];
                syncData.localRecvTimestamp = TimeManager.LocalTimestampOnFixedUpdate;
                syncData.serverTimestamp = serverTimestamp;
                // Offset estimate that assumes equal travel time each way. Example: sent at 1000,
                // received at 1040, server time 5020 gives (4020 + 3980) / 2 = 4000, then 3990
                // after the fixed subtraction of 10, with a round trip of 40.
                syncData.deltaTimestamp = ((syncData.serverTimestamp - syncData.localSendTimestamp) + (syncData.serverTimestamp - syncData.localRecvTimestamp)) / 2;
                syncData.deltaTimestamp -= 10; //AOI偏慢的问题
                syncData.netRTT = syncData.localRecvTimestamp - syncData.localSendTimestamp;
                // A zero round trip is recorded as 10.
                if (syncData.netRTT == 0) syncData.netRTT = 10;


                if (isPing)
                {
                    InSync = false;
                    TimeManager.NetRTT = syncData.netRTT;
                    return;
                }

                ++m_Index;
                if (m_Index == m_Count)
                {
                    InSync = false;

                    long avgTimestampCorrectWithServer = 0;
                    long maxTimestampCorrectWithServer = m_SyncDatas[0].deltaTimestamp;
                    long minTimestampCorrectWithServer = m_SyncDatas[0].deltaTimestamp;

                    long avgNetRTT = 0;
                    long maxNetRTT = m_SyncDatas[0].netRTT;
                    long minNetRTT = m_SyncDatas[0].netRTT;

                    for (int i = 0; i < m_Count; ++i)
                    {
                        avgTimestampCorrectWithServer += m_SyncDatas[i].deltaTimestamp;
                        if (maxTimestampCorrectWithServer < m_SyncDatas[i].deltaTimestamp)
                        {
                            maxTimestampCorrectWithServer = m_SyncDatas[i].deltaTimestamp;
                        }
                        if (minTimestampCorrectWithServer > m_SyncDatas[i].deltaTimestamp)
                        {
                            minTimestampCorrectWithServer = m_SyncDatas[i].deltaTimestamp;
                        }

                        avgNetRTT += m_SyncDatas[i].netRTT;
                        if (maxNetRTT < m_SyncDatas[i].netRTT)
                        {
                            maxNetRTT = m_SyncDatas[i].netRTT;
                        }
                        if (minNetRTT > m_SyncDatas[i].netRTT)
                        {
                            minNetRTT = m_SyncDatas[i].netRTT;
                        }
                    }
                    // Subtracting the extreme values leaves the sum of the middle eight samples,
                    // which is divided by m_Count - 2 below; integer division truncates.
                    avgTimestampCorrectWithServer -= (maxTimestampCorrectWithServer + minTimestampCorrectWithServer);
                    avgNetRTT -= (maxNetRTT + minNetRTT);
                    // Zero means no earlier round exists, so the first result is used as is. Later
                    // rounds average the old and new values equally; for example, 4000 and 3980
                    // give 3990.
                    if (m_AvgTimestampCorrectWithServer == 0)
                    {
                        m_AvgTimestampCorrectWithServer = avgTimestampCorrectWithServer / (m_Count - 2);
                    }
                    else
                    {
                        m_AvgTimestampCorrectWithServer = (m_AvgTimestampCorrectWithServer + (avgTimestampCorrectWithServer / (m_Count - 2))) / 2;
                    }

                    if (m_AvgNetRTT == 0)
                    {
                        m_AvgNetRTT = avgNetRTT / (m_Count - 2);
                    }
                    else
                    {
                        m_AvgNetRTT = (m_AvgNetRTT + (avgNetRTT / (m_Count - 2))) / 2;

                    }
                    TimeManager.TimestampCorrectWithServer = m_AvgTimestampCorrectWithServer;
                    TimeManager.NetRTT = m_AvgNetRTT;
                    LogManager.LogForce(string.Format("TimestampCorrection[{0}] TimestampCorrection[{1}], serverTimestamp[{2}] LocalTimestampOnFixedUpdateCorrectWithServer[{3}]", m_AvgTimestampCorrectWithServer, m_AvgNetRTT, serverTimestamp, TimeManager.LocalTimestampOnFixedUpdateCorrectWithServer));
                }
                else
                {
                    Request();
                }

                // Runs for every response of a full sync, including the intermediate ones.
                TimeManager.OnSyncServerTime(serverTimestamp);
            }
        }

        /// <summary>
        /// 同步数据
        /// </summary>
        class SyncData
        {
            /// <summary>
            /// deltaTimestamp and netRTT are derived from the three raw times in OnServerTime.
            /// </summary>
            public long localSendTimestamp;
            public long serverTimestamp;
            public long localRecvTimestamp;
            public long deltaTimestamp;
            public long netRTT;

            public override string ToString()
            {
                return string.Format("deltaTimestamp[{0}] netRTT[{1}] serverTimestamp[{2}] localRecvTimestamp[{3}] localSendTimestamp[{4}]", deltaTimestamp, netRTT, serverTimestamp, localRecvTimestamp, localSendTimestamp);
            }
        }
    }

}
