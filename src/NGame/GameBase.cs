using System;
using NFramework;
using WelvoLor;
using WelvoLor.Interface;
using UnityEngine;
using Object = System.Object;

namespace NGame
{
    /// <summary>
    /// Base for game modes. Every server message handler is a no-op unless a subclass overrides it.
    /// </summary>
    public abstract class GameBase
    {
        /// <summary>
        /// Set at construction. IsNetworkGame decides whether OnSwitch and OnEnd resume and pause
        /// networking.
        /// </summary>
        public readonly GameType m_GameType;

        /// <summary>
        /// 场景名
        /// </summary>
        public abstract string SceneName();
        protected GameBase(GameType _GameType)
        {
            m_GameType = _GameType;
        }

        /// <summary>
        /// 激活游戏，做一些预加载操作
        /// </summary>
        /// 在做预加载事要调用AddPreload来添加预加载资源
        /// <returns>预加载的资源数量</returns>
        public virtual int Preload() { return 0; }
        /// <summary>
        /// 游戏在预加载完资源后实例化资源，使用AddInstance添加所有资源
        /// </summary>
        /// <returns>实例化的资源数量</returns>
        public virtual int Instantiate() { return 0; }
        /// <summary>
        /// 游戏由后台切换到前台
        /// </summary>
        public virtual void OnSwitch() 
        {
            // Only network games resume networking here; overrides must call base to keep it.
            if (m_GameType.IsNetworkGame)
            {
                NetworkManager.Resume();
            }
        }

        /// <summary>
        /// 游戏开始
        /// </summary>
        public virtual void OnStart() { }
        /// <summary>
        /// 游戏结束
        /// </summary>
        public virtual void OnEnd() 
        {
            // Overrides that skip base leave networking running after the game ends.
            if (m_GameType.IsNetworkGame)
            {
                NetworkManager.Pause();
            }
        }
        /// <summary>
        /// 游戏销毁
        /// </summary>
        public virtual void Destroy() { LogManager.LogDebug("Destroy Game: ", m_GameType); }

        /// <summary>
        /// 场景加载
        /// </summary>
        public virtual void OnEntryScene(IGameScene data) { }
        /// <summary>
        /// 场景对象创建
        /// </summary>
        public virtual void OnAddObject(IGameSceneObj data) { }
        /// <summary>
        /// 场景Record对象清空
        /// </summary>
        public virtual void OnRecordClear(VarList args) { }
        /// <summary>
        /// 场景Record对象添加
        /// </summary>
        public virtual void OnRecordAdd(VarList args) { }
        /// <summary>
        /// 场景Record对象移除
        /// </summary>
        public virtual void OnRecordRemove(VarList args) { }
        /// <summary>
        /// 场景对象销毁
        /// </summary>
        public virtual void OnRemoveObject(ObjectID ident) { }
        /// <summary>
        /// 场景属性同步
        /// </summary>
        public virtual void OnScenePropertySync() { }
        /// <summary>
        /// 场景对象属性同步
        /// </summary>
        public virtual void OnSceneObjectPropertySync(IGameSceneObj data) { }
        /// <summary>
        /// 场景对象属性修改
        /// </summary>
        public virtual void OnSceneObjectPropertyChanged(VarList args) { }
        /// <summary>
        /// 场景属性修改
        /// </summary>
        public virtual void OnScenePropertyChanged(string propName, Var prop) { }
        /// <summary>
        /// 场景对象绑定
        /// </summary>
        public virtual void OnLinkTo(ObjectID ident, ObjectID link_itent) { }
        /// <summary>
        /// 最终降落
        /// </summary>
        public virtual void OnFinalPlaneTakeOff(VarList args) { }
        public virtual void OnLocation(IGameSceneObj data) { }
        /// <summary>
        /// 角色移动包同步
        /// </summary>
        public virtual void OnRPGMoving(IGameSceneObj data) { }
        /// <summary>
        /// 场景对象视图属性改变
        /// </summary>
        public virtual void OnViewObjectPropertyChange(VarList args) { }
        /// <summary>
        /// 场景对象创建视图
        /// </summary>
        public virtual void OnViewAdd(string view_ident, string item_ident, IGameViewObj viewObj) { }
        /// <summary>
        /// 场景对象移除视图
        /// </summary>
        public virtual void OnViewRemove(VarList args) { }
        /// <summary>
        /// 场景对象武器状态改变
        /// </summary>
        public virtual void OnWeaponStateChange(VarList args) { }
        /// <summary>
        /// 场景对象小队状态改变
        /// </summary>
        public virtual void OnSceneTeamStateChange(VarList args) { }
        /// <summary>
        /// 场景对象使用物品的状态改变
        /// </summary>
        public virtual void OnUseItemStateChange(VarList args) { }
        /// <summary>
        /// 场景对象防弹装备，护甲状态改变
        /// </summary>
        public virtual void OnArmorStateChange(VarList args) { }
        /// <summary>
        /// 开火
        /// </summary>
        public virtual void OnFire(VarList args) { }
        /// <summary>
        /// AI开火
        /// </summary>
        public virtual void OnAIFire(VarList args) { }
        /// <summary>
        /// 子弹命中
        /// </summary>
        public virtual void OnHit(VarList args) { }
        /// <summary>
        /// 场景对象死亡，结算时OnRoleSettle处理角色死亡表现
        /// </summary>
        public virtual void OnDead(VarList args) { }
        /// <summary>
        /// 增加补给飞机
        /// </summary>
        public virtual void OnAddSupplyPlane(VarList args) { }
        /// <summary>
        /// 增加补给箱
        /// </summary>
        public virtual void OnAddSupplyBox(VarList args) { }
        /// <summary>
        /// 投掷爆炸物
        /// </summary>
        public virtual void OnBombMessage(VarList args) { }
        /// <summary>
        /// 装备配件
        /// </summary>
        public virtual void OnEquipAttachment(VarList args) { }
        /// <summary>
        /// 拆卸配件
        /// </summary>
        public virtual void OnRemoveAttachment(VarList args) { }
        /// <summary>
        /// 投掷瞄准状态
        /// </summary>
        public virtual void OnResponseGrenadeState(VarList args) { }
        /// <summary>
        /// Like the handlers above, these ignore the message unless overridden.
        /// </summary>
        public virtual void OnAIRequestFight(VarList args) { }
        public virtual void OnResponseSaveFriendly(VarList args) { }
        public virtual void KillerID(VarList args) { }
    }
}
