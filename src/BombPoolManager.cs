using System.Collections.Generic;
using UnityEngine;
using NBattle;

/// <summary>
/// The bombs of a battle: a falling bomb is busy, a hidden one is free. Dispose drops them at the
/// battle's end.
/// </summary>
public class BombPoolManager
{
    static BombPoolManager s_Instance;

    public static BombPoolManager Instance
    {
        get { return s_Instance ?? (s_Instance = new BombPoolManager()); }
    }

    List<SceneObjectBomb> m_Bombs = new List<SceneObjectBomb>();

    public SceneObjectBomb GetSceneObjectBomb()
    {
        SceneObjectBomb bomb = m_Bombs.Find(b => !b.gameObject.activeSelf);
        if (bomb == null)
        {
            GameObject go = new GameObject("Bomb");
            go.SetActive(false);
            bomb = go.AddComponent<SceneObjectBomb>();
            m_Bombs.Add(bomb);
        }
        return bomb;
    }

    public void Dispose()
    {
        foreach (SceneObjectBomb bomb in m_Bombs)
        {
            if (bomb != null)
            {
                Object.Destroy(bomb.gameObject);
            }
        }
        s_Instance = null;
    }
}
