/*
 * Holds a lazily created static instance with a map from integer IDs to Transforms; Init creates
 * it once, and Play has an empty body.
 */
using System.Collections.Generic;
using UnityEngine;

public class SFXManager
{
    public static SFXManager instance = null;

    public Dictionary<int,Transform> SfxMap=new Dictionary<int, Transform>();

    public SFXManager()
    {

    }

    public static void Init()
    {
        if (instance == null)
        {
            instance = new SFXManager();
        }
    }


    public void Play(int id,Transform parent=null)
    {

    }
}
