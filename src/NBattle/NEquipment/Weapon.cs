/*
 * Equipment that reports itself as a weapon and tracks whether it is held. Returning it to the
 * pool clears the held flag.
 */
using static NFramework.AssetManager;
using UnityEngine;

namespace NBattle.NEquipment
{
    public class Weapon : Equipment
    {
        public override bool IsWeapon()
        {
            return true;
        }

        public bool IsOnHand { get; private set; }

        public void OnHand()
        {
            this.IsOnHand = true;
        }

        public void OffHand()
        {
            this.IsOnHand = false;
        }

        public override void BackAsset()
        {
            base.BackAsset();

            this.IsOnHand = false;
        }
    }
}
