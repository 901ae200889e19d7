/*
 * Keeps a single AudioListener active in the scene by using two copies of one watcher object: a
 * backup taken from the manager's first child and a logic copy cloned from it. The logic watcher
 * reports its enable, disable and destroy to the manager. The manager turns the backup on when the
 * logic copy hides, turns it off when the logic copy shows, and clones a new logic copy when the
 * old one is destroyed. Static helpers reparent the logic listener under any transform and expose
 * its position.
 */
using UnityEngine;

namespace NFramework.NAudioManager
{
    /// <summary>
    /// 监听AudioListener必须放在触发器的同物体
    /// </summary>
    public class AudioListenerWatcher : MonoBehaviour
    {
        public AudioListener AudioListener { get; private set; }
        /// <summary>
        /// Only the logic copy is reset with true; the backup is reset with false, so its own
        /// enable and disable never call the manager.
        /// </summary>
        private bool doWatch;
        private AudioManager manager;
        private Transform owner;

        private void Start()
        {
            AudioListener = this.GetComponent<AudioListener>();
        }

        public void Reset(bool doWatch, AudioManager manager)
        {
            this.doWatch = doWatch;
            this.manager = manager;
        }

        public void SetOwner(Transform owner)
        {
            this.owner = owner;
            // The owner's transform is used without keeping the world position, so the listener
            // sits at the owner's position, which AudioListenerPosition then reports.
            this.transform.SetParent(owner, false);
        }

        private void OnEnable()
        {
            // Reset sets manager together with doWatch, so manager is only used after Reset has
            // supplied one.
            if (doWatch)
                manager.OnAudioListenerShown(owner);
        }

        private void OnDisable()
        {
            if (doWatch)
                manager.OnAudioListenerHiden(owner);
        }

        private void OnDestroy()
        {
            if (doWatch)
                manager.OnAudioListenerDestroy(owner);
        }
    }
}

namespace NFramework
{
    using NAudioManager;

    /// <summary>
    /// Audio全局管理
    /// 属于收集AudioSource信息存取的临时工具类,不是直接处理AudioSource的类
    /// 子类主要功能:
    /// 1.改变AudioListener(同一时刻场景只存在唯一AudioListener)
    /// </summary>
    public class AudioManager : Manager<AudioManager>
    {
        private AudioListenerWatcher m_WatcherBack;  //备份,防止Destroy场景default的Audiolistener时找不到AudioListener
        private AudioListenerWatcher m_WatcherLogic; //不要随意销毁m_WatcherBack类的AudioListener,它会导致整个战斗过场终止

        protected override void OnStart()
        {
            base.OnStart();
            // The manager's first child must carry an AudioListenerWatcher; it becomes the backup
            // and the template for every logic copy.
            m_WatcherBack = base.transform.GetChild(0).GetComponent<AudioListenerWatcher>();
            m_WatcherBack.Reset(false, this);
            m_WatcherBack.SetOwner(transform);
            NewLogicAudioListener();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            // Watching is switched off on both watchers, so their OnDisable and OnDestroy do not
            // call back into this manager during teardown.
            m_WatcherBack.Reset(false, null);
            m_WatcherLogic.Reset(false, null);
        }

        private void NewLogicAudioListener()
        {
            // The backup is deactivated before cloning, so the clone is created inactive and the
            // backup's listener is off while the logic copy exists.
            m_WatcherBack.gameObject.SetActive(false); //停止监听备份体
            if (null != m_WatcherLogic)
            {
                Object.Destroy(m_WatcherLogic.gameObject);
                m_WatcherLogic = null;
            }

            var logicAudioListener = GameObject.Instantiate(m_WatcherBack.gameObject);
            // Activated before Reset turns watching on, so this first OnEnable does not report to
            // the manager.
            logicAudioListener.SetActive(true);
            this.m_WatcherLogic = logicAudioListener.GetComponent<AudioListenerWatcher>();
            this.m_WatcherLogic.Reset(true, this);
            this.m_WatcherLogic.SetOwner(transform);
        }

        public override void OnSceneStartLoad()
        {
            base.OnSceneStartLoad();
            // At each scene load the logic listener is parented back under the manager, away from
            // any owner in the outgoing scene.
            ChangeAudioListenerOwner(transform);
        }

        #region AudioListenerWatcher Callback

        /// <summary>
        /// 隐藏时,将开始监听备份
        /// </summary>
        public void OnAudioListenerHiden(Transform owner)
        {
            this.m_WatcherBack.gameObject.SetActive(true);
        }

        /// <summary>
        /// 显示时,将停止监听备份
        /// </summary>
        public void OnAudioListenerShown(Transform owner)
        {
            this.m_WatcherBack.gameObject.SetActive(false);
        }

        /// <summary>
        /// 销毁时,启用新的监听
        /// </summary>
        public void OnAudioListenerDestroy(Transform owner)
        {
            // When the logic copy is destroyed, for example together with its owner, a replacement
            // is cloned so that a logic listener exists again.
            NewLogicAudioListener();
        }

        #endregion

        /// <summary>
        /// 重设AudioListener的挂接物体
        /// </summary>
        public static void ChangeAudioListenerOwner(Transform owner)
        {
            // Only the logic watcher moves; the backup always stays under the manager.
            inst.m_WatcherLogic.SetOwner(owner);
        }

        /// <summary>
        /// 重设AudioListener的挂接物体至全局管理物体
        /// </summary>
        public static void ResetAudioListenerOwner()
        {
            inst.m_WatcherLogic.SetOwner(inst.transform);
        }

        /// <summary>
        /// 当前监听的坐标
        /// </summary>
        public static Vector3 AudioListenerPosition { get { return inst.m_WatcherLogic.transform.position; } }

        public static AudioListenerWatcher WatcherLogic
        {
            get { return inst.m_WatcherLogic; }
        }

        public static AudioListener AudioListener { get { return inst.m_WatcherLogic.AudioListener; } }
    }

}
