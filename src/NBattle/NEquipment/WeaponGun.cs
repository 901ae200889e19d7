using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace NBattle.NEquipment
{
    /// <summary>
    /// 枪械: a gun with its fire point, fire sound, recoil IK and the parts fitted on its model.
    /// </summary>
    public class WeaponGun : Weapon
    {
        [SerializeField]
        Transform m_FirePoint;
        [SerializeField]
        AudioSource m_FireAudio;
        [SerializeField]
        GunFireCompIK m_FireCompIK = new GunFireCompIK();

        List<WeaponGunPart> m_Parts = new List<WeaponGunPart>();

        public Transform FirePoint { get { return m_FirePoint; } }
        public GunFireCompIK FireCompIK { get { return m_FireCompIK; } }

        public override bool IsWeaponGun()
        {
            return true;
        }

        /// <summary>Kicks the recoil and plays the shot; the sound is handed back to its listeners.</summary>
        public AudioSource Fire()
        {
            m_FireCompIK.Fire(1f);
            m_FireAudio.Play();
            return m_FireAudio;
        }

        public void AddPart(WeaponGunPart part)
        {
            part.transform.SetParent(m_Model, false);
            m_Parts.Add(part);
        }

        /// <summary>Returns the part of the attachment type to its pool; false when none is fitted.</summary>
        public bool RemovePart(int partType)
        {
            WeaponGunPart part = m_Parts.Find(p => (int)p.PartType == partType);
            if (part == null)
            {
                return false;
            }
            m_Parts.Remove(part);
            part.BackAsset();
            return true;
        }

        public void RemoveAllPart()
        {
            foreach (WeaponGunPart part in m_Parts)
            {
                part.BackAsset();
            }
            m_Parts.Clear();
        }

        public T GetPart<T>(WeaponGunPart.ePartType type) where T : WeaponGunPart
        {
            return m_Parts.Find(p => p.PartType == type) as T;
        }

        public T[] GetParts<T>() where T : WeaponGunPart
        {
            return m_Parts.OfType<T>().ToArray();
        }

        /// <summary>The gun's row of type T in the config tables (StGunWeapon, StSightUI...).</summary>
        public T GetIComponent<T>() where T : class
        {
            return WeaponGunPart.ConfigRow<T>(ItemTemplateID);
        }
    }
}
