/*
 * Drives one remote character from received shadow packets. The engine routes each packet through
 * OnNetShadowData into a RemoteEntityTraceShadow, and on each fixed tick that shadow steers the
 * character before the character's own fixed update runs. Stop silences both entry points while
 * the object stays registered. Collect drops both references, so no call may follow it.
 */
using UnityEngine;
using NFramework;
using WelvoLor;
using NShadowTrace;

namespace NBattle
{
    public class BattleCharacterSync
    {
        ///////////////////////////////////////////////////////////////////////////
        ///                           构造/析构
        public BattleCharacterSync(SceneObjectCharacter character)
        {
            this.character = character;
            this.ident = character.Ident;
            this.shadow = new RemoteEntityTraceShadow(character);
        }

        ///////////////////////////////////////////////////////////////////////////
        ///                           属性
        public ObjectID ident { get; private set; } //对象的身份

        ///////////////////////////////////////////////////////////////////////////
        ///                           操作
        public void Stop()
        {
            work = false;
        }

        public void Collect()
        {
            this.character = null;
            this.shadow = null;
        }

        public void OnNetShadowData(NetShadowData shadowdata)
        {
            if (!work)
            {
                return;
            }
            this.shadow.OnNetShadowData(shadowdata);
        }
        public void OnFixedUpdate(float deltaTime)
        {
            if (!work)
            {
                return;
            }
            // The shadow writes pose, rotation and speed onto the character first, so the
            // character's update below runs with them.
            this.shadow.Update();
            this.character.OnFixedUpdate(deltaTime);
        }

        ///////////////////////////////////////////////////////////////////////////
        ///                           私有
        private SceneObjectCharacter character;
        private RemoteEntityTraceShadow shadow;
        private bool work = true;
    }
}
