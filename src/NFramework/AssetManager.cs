/*
 * Pools prefab assets in three usage buckets: Home, Battle and BattleScene. LoadAsset resolves an
 * asset ID through AssetReader to that usage's path and caches the prefab. InstantiateAsset fills
 * a per-ID pool of inactive clones under the AssetRoot node, and ApplyAsset takes clones out while
 * BackAsset puts them back. A preload queue is worked through one entry per timer tick, first
 * loading (StartPreload) and then instantiating (StartInstantiate), with UI progress events. A
 * scene switch empties every cache and destroys the root node.
 */
using UnityEngine;
using System.Collections.Generic;
using NConfig;
using static NConfig.Asset.Types;
using WelvoLor;

namespace NFramework
{
    /// <summary>
    /// 资源管理器
    /// </summary>
    public class AssetManager : Manager<AssetManager>
    {
        /// <summary>
        /// 资源使用场景
        /// </summary>
        public enum EAssetUsage
        {
            /// <summary>
            /// The values are used as indices into the per-usage lists built in DoInit, so their
            /// order must match those lists; Count means no usage.
            /// </summary>
            Home = 0,			//主页面
            Battle,				//战斗
            BattleScene,		//战斗场景
            Count,
        }

        /// <summary>
        /// Listed in the same order as the usage values.
        /// </summary>
        private static List<string> s_DefaultAssetKey = new List<string>() { "HomeDefault", "BattleDefault", "SceneDefault" };

        /// <summary>
        /// 资源对象挂载的组件
        /// </summary>
        public class AssetObject : MonoBehaviour
        {
            [System.NonSerialized]
            protected int m_AssetID;                                //资源ID
            [System.NonSerialized]
            protected EAssetUsage m_AssetUsage;      //资源使用场景

            /// <summary>
            /// 初始化该资源对象
            /// </summary>
            /// <param name="usage">资源使用场景</param>
            /// <param name="idAsset">资源ID</param>
            public virtual void InitAsset(EAssetUsage usage, int idAsset)
            {
                m_AssetUsage = usage;
                m_AssetID = idAsset;
            }

            /// <summary>
            /// 回收该资源对象
            /// </summary>
            public virtual void BackAsset()
            {
                // Returns the object to the bucket and ID recorded by InitAsset, so InitAsset must
                // have run first.
                AssetManager.BackAsset(m_AssetUsage, m_AssetID, this);
            }
        }

        /// <summary>
        /// 预加载信息
        /// </summary>
        private class PreloadInfo
        {
            public EAssetUsage usage;		//资源使用场景
            public int idAsset;				//资源ID
            /// <summary>
            /// Number of clones InstantiateAsset creates for this entry; LoadAsset ignores it.
            /// </summary>
            public int number;				//预加载数量
        }

        //根节点
        Transform m_Root = null;

        /// <summary>
        /// 资源根节点
        /// </summary>
        public static Transform AssetRoot
        {
            get
            {
                return Manager<AssetManager>.inst == null ? null : Manager<AssetManager>.inst.m_Root;
            }
        }

        //预加载索引
        int m_PreloadIndex = 0;

        //预加载的资源
        List<Dictionary<int, GameObject>> m_PreloadAsset = null;

        //实例化的资源
        List<Dictionary<int, LinkedList<AssetObject>>> m_InstantiateAsset = null;

        //等待预加载
        List<PreloadInfo> m_WaitPreload = new List<PreloadInfo>(128);

        /// <summary>
        /// Default assets collected in OnStart; StartPreload appends them to the queue every time
        /// it runs.
        /// </summary>
        List<PreloadInfo> m_DefaultAsset = new List<PreloadInfo>(16);

        /// <summary>
        /// 初始化
        /// </summary>
        protected override void DoInit()
        {
            base.DoInit();

            // One bucket per EAssetUsage, in enum order; the capacities are only starting sizes.
            Manager<AssetManager>.inst.m_PreloadAsset = new List<Dictionary<int, GameObject>>()
            {
                new Dictionary<int, GameObject>(2),         //Home
				new Dictionary<int, GameObject>(64),        //Battle
				new Dictionary<int, GameObject>(128),       //BattleScene
			};

            Manager<AssetManager>.inst.m_InstantiateAsset = new List<Dictionary<int, LinkedList<AssetObject>>>()
            {
                new Dictionary<int, LinkedList<AssetObject>>(2),
                new Dictionary<int, LinkedList<AssetObject>>(128),
                new Dictionary<int, LinkedList<AssetObject>>(256),
            };

            // Only the language config is read here; OnStart reads every other reader and skips
            // the language one so it is not loaded twice.
            LoadConfig(ConfigReaderManager.LanguageReader);
        }


        protected override void OnStart()
        {
            base.OnStart();

            foreach (ConfigReaderManager.Reader reader in ConfigReaderManager.AllReader)
            {
                if (reader.config != ConfigReaderManager.LanguageReader.config)
                {
                    LoadConfig(reader);
                }
            }

            foreach (KeyValuePair<int, StAssets> pair in AssetReader.Assets)
            {
                StAssets asset = pair.Value;
                // The usage comes from the first non-empty path in the order SceneDefault,
                // BattleDefault, HomeDefault, so an asset with both SceneDefault and HomeDefault
                // set is queued only for BattleScene, with one copy.
                if (asset.IsDefault != 0)
                {
                    EAssetUsage usage = EAssetUsage.Count;
                    string assetPath = string.Empty;
                    if (!string.IsNullOrEmpty(asset.SceneDefault))
                    {
                        usage = EAssetUsage.BattleScene;
                    }
                    else if (!string.IsNullOrEmpty(asset.BattleDefault))
                    {
                        usage = EAssetUsage.Battle;
                    }
                    else if (!string.IsNullOrEmpty(asset.HomeDefault))
                    {
                        usage = EAssetUsage.Home;
                    }

                    // An asset flagged as default but with no path keeps Count and is not queued.
                    if (usage != EAssetUsage.Count)
                    {
                        m_DefaultAsset.Add(new PreloadInfo() { usage = usage, idAsset = pair.Key, number = 1 });
                    }
                }
            }
        }

        /// <summary>
        /// Loads the reader's config resource as a TextAsset, passes its bytes to the reader, then
        /// unloads the TextAsset.
        /// </summary>
        static void LoadConfig(ConfigReaderManager.Reader reader)
        {
            TextAsset text = Resources.Load<TextAsset>(reader.config);
            reader.readerBuffer(text.bytes);
            Resources.UnloadAsset(text);
        }

        /// <summary>
        /// 加载资源
        /// </summary>
        /// <param name="usage">资源使用场景</param>
        /// <param name="idAsset">资源ID</param>
        public static GameObject LoadAsset(EAssetUsage usage, int idAsset)
        {
            // A cache hit returns the stored prefab without consulting AssetReader.
            var dic = Manager<AssetManager>.inst.m_PreloadAsset[(int)usage];
            if (dic.ContainsKey(idAsset))
                return dic[idAsset];

            GameObject asset = null;
            if (AssetReader.Assets.ContainsKey(idAsset))
            {
                StAssets assetInfo = AssetReader.Assets[idAsset];
                string assetPath = string.Empty;
                // The usage alone picks the path field; for example, Battle reads BattleDefault
                // even when SceneDefault is also set.
                if (usage == EAssetUsage.BattleScene)
                {
                    assetPath = assetInfo.SceneDefault;
                }
                else if (usage == EAssetUsage.Battle)
                {
                    assetPath = assetInfo.BattleDefault;
                }
                else if (usage == EAssetUsage.Home)
                {
                    assetPath = assetInfo.HomeDefault;
                }

                if (!string.IsNullOrEmpty(assetPath))
                {
                    asset = Resources.Load(assetPath) as GameObject;
                }

                if (asset != null)
                {
                    // Only successful loads are cached, so a missing resource is looked up and
                    // logged again on every call.
                    dic[idAsset] = asset;
                }
                else
                {
                    LogManager.LogErrorFormat("AssetManager.LoadAsset idAsset[{0}] asset[{1}] usage[{2}] not exist", idAsset, assetPath, usage);
                }

            }
            else
            {
                LogManager.LogErrorFormat("AssetManager.LoadAsset idAsset[{0}] not exist", idAsset);
            }
            // Null when the ID is unknown, the path is empty, or the resource is not a GameObject.
            return asset;
        }

        private static GameObject LoadAsset(PreloadInfo info)
        {
            return LoadAsset(info.usage, info.idAsset);
        }

        /// <summary>
        /// 实例化资源
        /// </summary>
        /// <param name="usage">资源使用场景</param>
        /// <param name="idAsset">资源ID</param>
        /// <param name="number">实例化数量</param>
        public static bool InstantiateAsset(EAssetUsage usage, int idAsset, int number)
        {
            var dic = Manager<AssetManager>.inst.m_InstantiateAsset[(int)usage];
            // Creating the empty list here means a later BackAsset for this usage and ID finds a
            // bucket.
            if (!dic.ContainsKey(idAsset))
            {
                dic[idAsset] = new LinkedList<AssetObject>();
            }
            var list = dic[idAsset];
            // Clones are made only when the pool is empty; if clones are already pooled the call
            // returns true and number is ignored.
            if (list.Count == 0)
            {
                //缓存数量为0则批量实例化该资源
                GameObject asset = LoadAsset(usage, idAsset);
                if (asset == null)
                    return false;
                for (int i = 0; i < number; ++i)
                {
                    GameObject go = GameObject.Instantiate(asset) as GameObject;
                    // New clones are inactive and parented to the root, the same state BackAsset
                    // leaves returned objects in.
                    go.SetActive(false);
                    go.transform.SetParent(Manager<AssetManager>.inst.m_Root);
                    var obj = go.GetComponent<AssetObject>();
                    if (obj == null)
                    {
                        LogManager.LogErrorFormat("AssetManager.InstantiateAsset idAsset[{0}] usage[{1}] not has AssetObject", idAsset, usage);
                        // Returns false at the first clone that lacks the component; clones added
                        // earlier in this loop stay in the pool.
                        return false;
                    }
                    obj.InitAsset(usage, idAsset);
                    list.AddLast(obj);
                }
            }
            return true;
        }

        private static bool InstantiateAsset(PreloadInfo info)
        {
            return InstantiateAsset(info.usage, info.idAsset, info.number);
        }

        /// <summary>
        /// 应用一个资源
        /// </summary>
        /// <param name="usage">资源使用场景</param>
        /// <param name="idAsset">资源ID</param>
        public static AssetObject ApplyAsset(EAssetUsage usage, int idAsset)
        {
            var dic = Manager<AssetManager>.inst.m_InstantiateAsset[(int)usage];
            if (!dic.ContainsKey(idAsset))
            {
                dic[idAsset] = new LinkedList<AssetObject>();
            }
            var list = dic[idAsset];
            if (list.Count > 0)
            {
                // Takes the most recently returned clone (last in, first out); it is handed out
                // still inactive.
                var ret = list.Last.Value;
                list.RemoveLast();
                return ret;
            }

            //缓存数量为0则实例化一个资源
            if (InstantiateAsset(usage, idAsset, 1))
            {
                // Runs at most once more: after a successful fill the list holds one clone, so
                // this call takes the pool branch above.
                return ApplyAsset(usage, idAsset);
            }

            return null;
        }

        /// <summary>
        /// 回收一个资源
        /// </summary>
        /// <param name="usage">使用场景</param>
        /// <param name="idAsset">资源ID</param>
        /// <param name="obj">资源对象</param>
        public static void BackAsset(EAssetUsage usage, int idAsset, AssetObject obj)
        {
            // IDs in Helper.SetRoleConfigID are destroyed instead of returned to the pool.
            if (Helper.SetRoleConfigID.Contains(idAsset))
            {
                GameObject.Destroy(obj.gameObject);
            }
            else
            {
                obj.gameObject.SetActive(false);
                // The object is reparented without keeping its world position and its local
                // transform is reset, so a reused clone starts at the root's origin with unit
                // scale.
                obj.gameObject.transform.SetParent(Manager<AssetManager>.inst.m_Root, false);
                obj.transform.localPosition = Helper.Vector3Zero;
                obj.transform.localRotation = Quaternion.identity;
                obj.transform.localScale = Helper.Vector3One;

                var dic = Manager<AssetManager>.inst.m_InstantiateAsset[(int)usage];
                // The bucket exists only if InstantiateAsset or ApplyAsset has run for this usage
                // and ID; otherwise the object is logged and stays inactive under the root.
                if (!dic.ContainsKey(idAsset))
                {
                    LogManager.LogErrorFormat("AssetManager.BackAsset back unknown obj[{0}] usage[{1}] idAsset[{2}]", obj, usage, idAsset);
                    return;
                }
                var list = dic[idAsset];
                list.AddLast(obj);
            }
        }

        /// <summary>
        /// 添加预加载
        /// </summary>
        /// <param name="usage">预加载的类型</param>
        /// <param name="idAsset">预加载类型对应的ID,战斗传ID</param>
        /// <param name="number">预加载数量</param>
        public static void AddPreload(EAssetUsage usage, int idAsset, int number)
        {
            // Only queues the entry; nothing is loaded until StartPreload runs.
            Manager<AssetManager>.inst.m_WaitPreload.Add(new PreloadInfo() { idAsset = idAsset, number = number, usage = usage });
        }

        /// <summary>
        /// 开始预加载
        /// </summary>
        public static int StartPreload()
        {
            // Each StartPreload creates a new root object; OnBeforeSceneStartSwitch destroys the
            // previous one.
            Manager<AssetManager>.inst.m_Root = new GameObject().transform;
            Manager<AssetManager>.inst.m_Root.name = "AssetRoot";
            Manager<AssetManager>.inst.m_PreloadIndex = 0;

            Manager<AssetManager>.inst.m_WaitPreload.AddRange(Manager<AssetManager>.inst.m_DefaultAsset);

            // Schedules OnPreload through TimeManager with the queue length, including the default
            // assets appended above; the returned count equals the last progress value once every
            // entry has been handled.
            TimeManager.AddTimer(ELifeScope.Global, false, 0f, Manager<AssetManager>.inst.m_WaitPreload.Count, Manager<AssetManager>.inst.OnPreload);
            return Manager<AssetManager>.inst.m_WaitPreload.Count;
        }

        private void OnPreload()
        {
            // Each call loads the entry at m_PreloadIndex, advances the index and reports it, for
            // example 3 after the third entry.
            if (m_WaitPreload.Count > 0)
            {
                LoadAsset(m_WaitPreload[m_PreloadIndex]);
                m_PreloadIndex++;
                //触发进度增加
                NEventSystem.UI.Trigger(EventKeyUI.PreloadProgress, m_PreloadIndex);
            }
        }

		public static int StartInstantiate()
		{
			// Restarts the index at 0 over the same queue that preload walked, so clones are made
			// for each entry in the same order.
			Manager<AssetManager>.inst.m_PreloadIndex = 0;
			TimeManager.AddTimer(ELifeScope.Global, false, 0f, Manager<AssetManager>.inst.m_WaitPreload.Count, Manager<AssetManager>.inst.OnInstantiate);
			return Manager<AssetManager>.inst.m_WaitPreload.Count;
		}

        private void OnInstantiate()
        {
            // Unlike OnPreload, this also stops once the index reaches the end of the queue.
            if (m_WaitPreload.Count > 0 && m_PreloadIndex < m_WaitPreload.Count)
            {
                InstantiateAsset(m_WaitPreload[m_PreloadIndex]);
                m_PreloadIndex++;
                //触发进度增加
                NEventSystem.UI.Trigger(EventKeyUI.InstantiateProgress, m_PreloadIndex);
            }
        }

        public override void OnBeforeSceneStartSwitch()
        {
            m_PreloadIndex = 0;
            // With the queue cleared, the next scene starts with nothing queued for preload.
            m_WaitPreload.Clear();
            //释放预加载的资源
            foreach (Dictionary<int, GameObject> dic in Manager<AssetManager>.inst.m_PreloadAsset)
            {
                // Drops the cached prefab references for every usage.
                dic.Clear();
            }

            //释放实例化的资源
            foreach (Dictionary<int, LinkedList<AssetObject>> dic in Manager<AssetManager>.inst.m_InstantiateAsset)
            {
                foreach (KeyValuePair<int, LinkedList<AssetObject>> pair in dic)
                {
                    // Empties each pool but keeps the ID keys, so BackAsset for those IDs still
                    // finds a bucket after the switch.
                    pair.Value.Clear();
                }
            }

            //销毁资源根节点
            if (Manager<AssetManager>.inst.m_Root != null)
            {
                // Destroying the root also destroys every pooled clone parented under it.
                GameObject.Destroy(Manager<AssetManager>.inst.m_Root.gameObject);
                Manager<AssetManager>.inst.m_Root = null;
            }
        }
    }
}
