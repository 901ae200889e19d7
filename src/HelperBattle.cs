using NBattle;
using NFramework;
using UnityEngine;

/// <summary>
/// The Helper members that work on battle scene objects: sounds and grenade checks.
/// </summary>
public partial class Helper
{
    /// <summary>
    /// Plays a pooled sound at the position. A local sound (the player's own) plays without
    /// distance fall-off. The object returns to the pool when the clip ends.
    /// </summary>
    public static SceneObjectSound PlayAssetSound(int idAsset, Vector3 position, bool local)
    {
        var sound = AssetManager.ApplyAsset(AssetManager.EAssetUsage.BattleScene, idAsset) as SceneObjectSound;
        if (sound != null)
        {
            PlaySound(sound, position, local);
        }
        return sound;
    }

    public static void PlayeSelfSound(int idAsset, Vector3 position, bool local = true)
    {
        AudioSource source;
        PlayeSelfSound(idAsset, position, local, null, out source);
    }

    /// <summary>onEnd runs when the sound has finished (at once when there is none).</summary>
    public static void PlayeSelfSound(int idAsset, Vector3 position, bool local, Callback onEnd, out AudioSource source)
    {
        source = null;
        var sound = AssetManager.ApplyAsset(AssetManager.EAssetUsage.BattleScene, idAsset) as SceneObjectSound;
        if (sound == null)
        {
            if (onEnd != null)
            {
                onEnd();
            }
            return;
        }
        sound.SetBackAssetCallback(onEnd);
        source = PlaySound(sound, position, local);
    }

    static AudioSource PlaySound(SceneObjectSound sound, Vector3 position, bool local)
    {
        sound.transform.position = position;
        sound.gameObject.SetActive(true);
        var source = sound.Play();
        if (source != null)
        {
            source.spatialBlend = local ? 0f : 1f;
        }
        return source;
    }

    /// <summary>
    /// Which body part of the target the blast reaches: the index of the first of its colliders
    /// within the radius with no scene geometry in between, or -1.
    /// </summary>
    public static int CheckBoom(SceneObjectCharacter target, Vector3 center, float radius)
    {
        for (int i = 0; i < target.Colliders.Length; ++i)
        {
            Vector3 toPart = target.Colliders[i].bounds.center - center;
            float distance = toPart.magnitude;
            RaycastHit hit;
            if (distance <= radius && !Physics.Raycast(center, toPart, out hit, distance, LayerMaskScene))
            {
                return i;
            }
        }
        return -1;
    }
}
