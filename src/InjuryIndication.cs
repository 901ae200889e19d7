using System;
using System.Collections;
using System.Collections.Generic;
using FairyGUI;
using NBattle;
using UnityEngine;

/// <summary>
/// The battle HUD's direction markers: where hits come from, and where enemy guns and steps are
/// heard. The InjurryIndication prefab holds it; the HUD hands itself over in Init. Markers are
/// components on pooled children: one per hit type (its images are fixed HUD images), and one per
/// heard sound source.
/// </summary>
public class InjuryIndication : MonoBehaviour
{
    public class IndicationPool
    {
        UIHudBattlePVP1 m_Hud;
        Transform m_Root;
        Dictionary<IndicationType, List<IndicationBase>> m_Markers = new Dictionary<IndicationType, List<IndicationBase>>();

        public IndicationPool(UIHudBattlePVP1 hud, Transform root)
        {
            m_Hud = hud;
            m_Root = root;
        }

        /// <summary>The far and the near image of a hit marker.</summary>
        public GImage[] GetgImage(IndicationType type)
        {
            return IndicationTools.GetTempImage(m_Hud, type);
        }

        /// <summary>A new hidden loader on the HUD with the image of a sound marker.</summary>
        public GLoader GetgLoader(IndicationType type)
        {
            GLoader loader = new GLoader();
            loader.url = UIPackage.GetItemURL("hudBattlePVP1", IndicationTools.GetImageURL(type));
            loader.visible = false;
            m_Hud.mainComp.AddChild(loader);
            return loader;
        }

        /// <summary>An idle marker of the type (a hit type has only one), made on first use.</summary>
        public IndicationBase Get(IndicationType type)
        {
            List<IndicationBase> markers;
            if (!m_Markers.TryGetValue(type, out markers))
            {
                m_Markers[type] = markers = new List<IndicationBase>();
            }
            bool sound = type == IndicationType.AudioGun || type == IndicationType.AudioStep;
            IndicationBase marker = markers.Find(m => !sound || !m.gameObject.activeSelf);
            if (marker == null)
            {
                // Made inactive, so the marker wakes when it is first shown.
                GameObject go = new GameObject(type.ToString());
                go.SetActive(false);
                go.transform.SetParent(m_Root, false);
                marker = (IndicationBase)go.AddComponent(MarkerClass(type));
                markers.Add(marker);
            }
            return marker;
        }

        static Type MarkerClass(IndicationType type)
        {
            switch (type)
            {
                case IndicationType.MachineCarbine:
                    return typeof(AutomaticRifileIndication);
                case IndicationType.Pistol:
                    return typeof(PistolIndication);
                case IndicationType.SniperRifle:
                    return typeof(SniperRifleIndication);
                case IndicationType.AudioGun:
                    return typeof(AudioGunIndication);
                default:
                    return typeof(AudioStepIndication);
            }
        }
    }

    public static InjuryIndication _Instance;

    public IndicationPool poolInst { get; private set; }

    void Awake()
    {
        _Instance = this;
    }

    void OnDestroy()
    {
        if (_Instance == this)
        {
            _Instance = null;
        }
    }

    public void Init(UIHudBattlePVP1 hud)
    {
        poolInst = new IndicationPool(hud, transform);
    }

    /// <summary>
    /// The local player was hit: the marker of the shooter's weapon points back along the shot
    /// (direction runs from the shooter to the player).
    /// </summary>
    public void InjuryOnResponse(int weaponTemplateID, Vector3 direction)
    {
        IndicationType type = IndicationTools.GetIndicationTypeByWeapon(weaponTemplateID);
        SceneObjectCharacter player = SceneObjectManager.LocalPlayer;
        if (type == IndicationType.None || player == null)
        {
            return;
        }
        IndicationBase marker = poolInst.Get(type);
        if (marker.gameObject.activeSelf)
        {
            marker.Stop();
        }
        marker.gameObject.SetActive(true);
        marker.Play(player.transform.position - direction, 0f, 1f);
    }

    /// <summary>A sound of the type is heard from the source: a marker follows it until stopped.</summary>
    public IndicationBase AudioOnResponse(IndicationType type, Transform source)
    {
        IndicationBase marker = poolInst.Get(type);
        marker.gameObject.SetActive(true);
        StartCoroutine(Play(marker, source));
        return marker;
    }

    /// <summary>A sound marker takes its loader in Start, which a new marker runs at the next frame.</summary>
    IEnumerator Play(IndicationBase marker, Transform source)
    {
        yield return null;
        marker.Play(source);
    }

    public void StopAudioAni(IndicationBase marker, Action<IndicationType> onStopped)
    {
        marker.Stop(() => onStopped(marker.injuryType));
    }
}
