// Stands in for Unity's UnityEngine.Terrain, TerrainData and SplatPrototype: a flat terrain that holds its settings.
namespace UnityEngine
{
    public sealed class Terrain : Behaviour
    {
        public enum MaterialType { BuiltInStandard, BuiltInLegacyDiffuse, BuiltInLegacySpecular, Custom }

        public TerrainData terrainData { get; set; } = new TerrainData();
        public MaterialType materialType { get; set; }
        public Material materialTemplate { get; set; }
        public float basemapDistance { get; set; } = 1000f;
        public float detailObjectDistance { get; set; } = 80f;
        public float detailObjectDensity { get; set; } = 1f;
        public float treeLODBiasMultiplier { get; set; } = 1f;
        public bool drawHeightmap { get; set; } = true;
        public bool drawTreesAndFoliage { get; set; } = true;

        // The terrain data carries no heightmap, so the ground is flat at the terrain's own height.
        public float SampleHeight(Vector3 worldPosition) { return 0f; }
    }

    public sealed class TerrainData : Object
    {
        public SplatPrototype[] splatPrototypes { get; set; } = new SplatPrototype[0];
    }

    public sealed class SplatPrototype
    {
        public Vector2 tileSize { get; set; } = new Vector2(15f, 15f);
    }
}
