using UnityEngine;

public static class TerrainExtensions
{
    /// <summary>
    /// The surface tag at a point of the terrain, a key of the HitEffect table. The terrain carries
    /// one surface, so it is the terrain object's own tag (the map's terrains are tagged "Earth").
    /// </summary>
    public static string GetTag(this Terrain terrain, Vector3 position)
    {
        return terrain.tag;
    }
}
