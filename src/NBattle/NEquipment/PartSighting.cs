/*
 * Sight attachment for a gun. It holds the serialized sight type and two cameras, one for the
 * frame and one for the distant view, and maps each sight type to an item template id.
 */
using UnityEngine;

namespace NBattle.NEquipment
{
	/// <summary>
	/// 瞄具改造部件
	/// </summary>
	public class PartSighting : WeaponGunPart
	{
        [SerializeField]
        private eSightType meSightType;
        private float mFieldView;

        /// <summary>
        /// 记录镜框的相机
        /// </summary>
        public Camera SightCamera_near { get; set; }

        /// <summary>
        /// 显示远处的景物
        /// </summary>
        public Camera SightCamera_far { get; set; }

        public eSightType SightType { get { return this.meSightType; } }

        public float FieldView
        {
            get { return this.mFieldView; }
            set
            {
                this.mFieldView = value;
                // Only the far camera gets the new field of view. SightCamera_far must be assigned
                // before this setter is used.
                this.SightCamera_far.fieldOfView = this.mFieldView;
            }
        }

        /// <summary>
        /// 瞄具id
        /// </summary>
        /// <returns></returns>
        public int ItemplateID()
        {
            // Unmapped values and None both give 0, so 0 means no sight item.
            switch (this.meSightType)
            {
                case eSightType.None:
                    return 0;
                case eSightType.Red:
                    return 30301;
                case eSightType._4X:
                    return 30304;
                case eSightType._6X:
                    return 30305;
                case eSightType._8X:
                    return 30306;
                default:
                    return 0;
            }
        }

        public enum eSightType : int
        {
            None = 0,
            Red = 1,
            _4X = 2,
            _6X = 3,
            _8X = 4,
        }
    }
}
