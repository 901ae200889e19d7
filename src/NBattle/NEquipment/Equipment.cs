/*
 * Base component for items a character carries. It reparents its model node under a hand,
 * left-hand or back anchor, and itself under a given root. It also records the owner and template
 * id, and exposes type checks that subclasses override. DropToGround detaches the item, lets
 * physics drop it, and later returns it to the asset pool.
 */
using static NFramework.AssetManager;
using NFramework;
using UnityEngine;

namespace NBattle.NEquipment
{
    /// <summary>
    /// 装备类
    /// </summary>
    public class Equipment : AssetObject
    {
        #region private variables

        /// <summary>
        /// 被拿到左手上时, 模型显示节点_挂到此节点下
        /// </summary>
        [SerializeField]
        [Tooltip("被拿到左手上时, 模型显示节点挂到此节点下")]
        protected Transform m_LeftHand;

        /// <summary>
        /// 被拿到右手上时, 模型显示节点_挂到此节点下
        /// </summary>
        [SerializeField]
        [Tooltip("被拿到右手上时, 模型显示节点挂到此节点下")]
        protected Transform m_Hand;


        /// <summary>
        /// 被放到背部时, 模型显示节点_挂到此节点下
        /// </summary>
        [SerializeField]
        [Tooltip("被放到背部时, 模型显示节点挂到此节点下")]
        protected Transform m_Back;

        /// <summary>
        /// 模型显示节点
        /// </summary>
        [SerializeField]
        [Tooltip("模型显示节点")]
        protected Transform m_Model;

        private SceneObjectCharacter mOwner;

        #endregion


        public SceneObjectCharacter Owner
        {
            get { return this.mOwner; }
        }
        public int ItemTemplateID { get; private set; }

        public void EquipToHand(Transform root)
        {
            // With worldPositionStays false, the model takes the anchor's local pose instead of
            // keeping its world position.
            this.m_Model.SetParent(this.m_Hand, false);
            this.transform.SetParent(root, false);
            this.gameObject.SetActive(true);
        }

        public void EquipToLeftHand(Transform root)
        {
            // Only the left-hand variant checks its inputs. On failure it logs and leaves the item
            // where it was.
            if (root != null && this.m_LeftHand != null)
            {
                this.m_Model.SetParent(this.m_LeftHand, false);
                this.transform.SetParent(root, false);
                this.gameObject.SetActive(true);
            }
            else
            {
                Debug.LogError("Transform m_LeftHand Is NULL Or Root Is NULL!");
            }
        }

        public void EquipToBack(Transform root)
        {
            this.m_Model.SetParent(this.m_Back, false);
            this.transform.SetParent(root, false);
            this.gameObject.SetActive(true);
        }

        public virtual bool IsArmor()
        {
            return false;
        }
        public virtual bool IsWeapon()
        {
            return false;
        }
        public virtual bool IsWeaponGun()
        {
            return false;
        }

        /// <summary>
        /// Overrides that skip the base call leave ItemTemplateID at 0.
        /// </summary>
        public virtual void Init(int ItemTemplateID)
        {
            this.ItemTemplateID = ItemTemplateID;
        }

        public void SetOwner(SceneObjectCharacter owner)
        {
            this.mOwner = owner;
        }

        public void DropToGround()
        {
            // Unparenting keeps the world position, so the item falls from where it was held.
            this.transform.parent = null;
            var rb = gameObject.AddComponent<Rigidbody>();
            rb.useGravity = true;
            var collider = gameObject.AddComponent<BoxCollider>();
            // The Rigidbody and BoxCollider are added on every drop and destroyed by the
            // scene-scoped timer before BackAsset. A pooled instance therefore comes back without
            // physics.
            NFramework.TimeManager.AddTimer(ELifeScope.Scene, false, 10f, 1, delegate () {
                Destroy(rb);
                Destroy(collider);
                BackAsset();
            });
        }
    }
}
