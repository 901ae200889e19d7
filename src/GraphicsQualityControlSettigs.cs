/*
 * Holds one serializable set of graphics options: on/off switches, grass distance and density,
 * anisotropic filtering bounds, LOD bias and a logging switch, with no behaviour of its own.
 */
using System;
using UnityEngine;

[Serializable]
public class GraphicsQualityControlSettigs
{
    public bool NormalMapEnabled;
    public bool SceneFxEnabled;
    public bool ShadowEnabled;
    public bool SoftShadow;
    public bool FlareEnabled;
    public float GrassDistance;
    public float GrassDensity;
    public bool CharacterLightEnabled;
    public bool FxaaEnabled;
    public bool BloomEnabled;
    public int AnisotropicFilteringMin;
    public int AnisotropicFilteringMax;
    public float LodBias;
    public bool LogEnabled;

}
