using System;
using UnityEngine;

/// <summary>
/// Position and rotation of one grass instance (GrassData.rawData).
/// </summary>
[Serializable]
public struct TR
{
    public Vector3 t;
    public Quaternion r;
}

/// <summary>
/// Position and rotation of one instance read from the GPU-instanced data file.
/// </summary>
public struct TF
{
    public Vector3 p;
    public Quaternion Rot;
}
