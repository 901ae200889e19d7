// Stands in for Unity Standard Assets' ImageEffects helpers: the distortion draws nothing, as no screen is drawn.
using UnityEngine;

public static class ImageEffects
{
    public static void RenderDistortion(Material material, RenderTexture source, RenderTexture destination, float angle, Vector2 center, Vector2 radius)
    {
    }
}
