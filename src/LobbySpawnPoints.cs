/*
 * Places one lobby model per matching-team entry onto spawn points and reports where UI should
 * hang above them. Awake publishes the singleton and seeds the model pool with the scene's
 * template. RefreshMembers grows the pool by cloning, activates the first N models and hides the
 * rest, then reparents each active model onto a spawn point. GetUIPoints reads those same first N
 * models.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;


public class LobbySpawnPoints : MonoBehaviour
{
    public GameObject template;
    public Vector3 uiOffset;

    List<Transform> models;
    int activeCount;

    public static LobbySpawnPoints Instance { get; private set; }

    void Awake()
    {
        Instance = this;

        // The template itself is slot 0, so a one-member list reuses it without cloning.
        models = new List<Transform> {template.transform};
    }

    /// <summary>
    /// 当前地图中队员人数
    /// </summary>
    public int ModelsInStage
    {
        get { return models.Count(t => t.gameObject.activeSelf); }
    }

    public void RefreshMembers(IEnumerable<TeamModule.MatchingPlayerInfo> list)
    {
        var i = 0;
        foreach (var each in list)
        {
            if (i >= models.Count)
            {
                models.Insert(i, Instantiate(template).transform);
            }
            models[i].localRotation = Quaternion.identity;
            models[i].localScale = Vector3.one;
            models[i].gameObject.SetActive(true);
            ++i;
        }
        activeCount = i;

        for (; i < models.Count; ++i)
        {
            models[i].gameObject.SetActive(false);
        }

        // Child k-1 of this object holds the points for k members; with 3 members, child 2 is used
        // and its children 0 to 2 receive the models.
        var needle = transform.GetChild(activeCount - 1);
        for (i = 0; i < activeCount; ++i)
        {
            models[i].localPosition = Vector3.zero;

            var point = needle.GetChild(i);
            models[i].SetParent(point, false);
            models[i].gameObject.name += i;
        }
    }

    public IEnumerable<Vector3> GetUIPoints()
    {
        return models.Take(activeCount).Select(t => t.position + uiOffset);
    }
}
