/*
 * Drives the stage switch as a chain in which each step is a callback of the one before, so
 * nothing waits inside a frame. Two fields carry the state between steps: m_Total holds the count
 * the current phase must reach, and m_Instantiating tells which phase the progress events belong
 * to. EndTransit relies on the UITransit that StartTransit created, so it must come after it.
 */
using NFramework;
using UnityEngine.SceneManagement;

namespace NGame.NTransit
{
    /// <summary>
    /// One stage switch: the leave effect, the target's scene, its preload and instantiation (the
    /// AssetManager reports each step), PreloadFinish; then EndTransit: the enter effect and
    /// TransitOver, on which GameManager starts the target.
    /// </summary>
    public class TransitManager
    {
        private TransitData m_Data = new TransitData();
        private int m_Total;
        private bool m_Instantiating;

        public TransitManager(ETransitType leaveTransitType, ETransitType enterTransitType, GameBase preGame, GameBase targetGame)
        {
            m_Data.leaveTransitType = leaveTransitType;
            m_Data.enterTransitType = enterTransitType;
            m_Data.preGame = preGame;
            m_Data.targetGame = targetGame;
        }

        public GameBase TargetGame
        {
            get { return m_Data.targetGame; }
        }

        public void StartTransit()
        {
            m_Data.uiTransit = new UITransit();
            m_Data.uiTransit.Play(m_Data.leaveTransitType, true, LoadScene);
        }

        private void LoadScene()
        {
            Application.BeforeSceneStartSwitch();
            Application.SceneStartLoad();
            string sceneName = m_Data.targetGame.SceneName();
            // A target with no scene name, null or empty, stays in the current scene and goes
            // straight to its preload.
            if (string.IsNullOrEmpty(sceneName))
            {
                Preload();
                return;
            }
            SceneManager.sceneLoaded += OnSceneLoaded;
            SceneManager.LoadScene(sceneName);
        }

        private void OnSceneLoaded(Scene scene, LoadSceneMode mode)
        {
            // Unsubscribing on the first call keeps later scene loads from running Preload again
            // for this transit.
            SceneManager.sceneLoaded -= OnSceneLoaded;
            Preload();
        }

        private void Preload()
        {
            // Listening starts here and lasts through both the preload and instantiate phases
            // until Finish removes it.
            NEventSystem.UI.AddListener(OnEvent);
            m_Total = m_Data.targetGame.Preload();
            // Zero means nothing to load, so no progress event will come and the next step runs at
            // once; if Preload returns 3, Instantiate waits for a PreloadProgress event carrying
            // 3.
            if (m_Total == 0)
            {
                Instantiate();
            }
        }

        private void Instantiate()
        {
            // Set before the target is asked to instantiate, so a late PreloadProgress event can
            // no longer start this phase a second time.
            m_Instantiating = true;
            m_Total = m_Data.targetGame.Instantiate();
            if (m_Total == 0)
            {
                Finish();
            }
        }

        private void OnEvent(EventKey key, params object[] event_data)
        {
            // An event moves on only when it belongs to the current phase and its first value
            // equals m_Total; with m_Total 4, progress 1 to 3 is ignored and 4 advances.
            if (key.Equal(EventKeyUI.PreloadProgress) && !m_Instantiating && (int)event_data[0] == m_Total)
            {
                Instantiate();
            }
            else if (key.Equal(EventKeyUI.InstantiateProgress) && m_Instantiating && (int)event_data[0] == m_Total)
            {
                Finish();
            }
        }

        /// <summary>
        /// The stage before was only ended; it is destroyed now, then GameManager switches to the
        /// target.
        /// </summary>
        private void Finish()
        {
            // The listener is removed first, so no further progress event can reach Finish again.
            NEventSystem.UI.DelListener(OnEvent);
            if (m_Data.preGame != null)
            {
                m_Data.preGame.Destroy();
            }
            Application.PreloadFinish();
        }

        public void EndTransit()
        {
            // The UITransit is disposed only after the enter effect completes, and TransitOver is
            // raised after that.
            m_Data.uiTransit.Play(m_Data.enterTransitType, false, () =>
            {
                m_Data.uiTransit.Dispose();
                Application.TransitOver();
            });
        }
    }
}
