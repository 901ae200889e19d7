/*
 * Tunes global fog and terrain rendering from the local character's height by evaluating curves.
 * Update passes the position to UpdateWithHeight, which skips work until the height has moved by
 * at least heightThreshould from the last applied value. It then sets fog and swaps terrains
 * between heightmap or high meshes and low meshes. Plane events force a refresh: boarding uses the
 * largest float height, and landing uses the smallest and then disables the component until
 * takeoff re-enables it.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// 雾控制器
/// @ingroup Battle
public class FogControl : MonoBehaviour
{
    /// <summary>
    /// Snapshot of a terrain's values, taken the first time GetTerrainOrigin sees that terrain, so
    /// the basemap distance can be put back later.
    /// </summary>
    class SavedTerrainData
    {
        public Vector2[] splatTiles;
        public float basemapDistance;

        public static SavedTerrainData GenerateFrom(Terrain terrain)
            => new SavedTerrainData { splatTiles = terrain.terrainData.splatPrototypes.Select(p => p.tileSize).ToArray(), basemapDistance = terrain.basemapDistance };
    }
    /// 原始地形数据
    Dictionary<Terrain, SavedTerrainData> terrainOrigins = new Dictionary<Terrain, SavedTerrainData>();

    /// <summary>
    /// Lazy cache: the first call records the terrain's current values, and later calls return that
    /// first snapshot even if the terrain has since changed.
    /// </summary>
    SavedTerrainData GetTerrainOrigin(Terrain terrain) {
        var d = terrain.terrainData;
        if(!terrainOrigins.TryGetValue(terrain, out var origin)) {
            terrainOrigins[terrain] = origin = SavedTerrainData.GenerateFrom(terrain);
        }
        return origin;
    }

    /// <summary>
    /// Starts at infinity so any finite height passes the threshold test on the first update.
    /// </summary>
    float lastHeight = float.PositiveInfinity;
    /// 高度阈值
    /// 高度超过阈值时雾和地形材质细节才会进行调整
    public float heightThreshould;
    [Header("Fog")]
    /// 雾效开关
    public bool fogEnabled;
    /// 雾开始距离[米]
    public AnimationCurve startDistanceCurve;
    /// 雾结束距离[米]
    public AnimationCurve endDistanceCurve;
    /// 雾浓度
    public AnimationCurve densityCurve;
    [Header("Terrain")]
    /// 地形开关
    public bool terrainEnabled;
    /// 地形贴图覆盖
    public uint splatMask = uint.MaxValue;
    /// 地形块缩放[1/米]
    public AnimationCurve splatScaleCurve;
    GameObject[] terrains;
    /// 地形材质关键字
    public string terrainMaterialKeyword = "_TillingScale";
    /// 地形着色器
    public Shader terrainShader;
    Material terrainMaterial;
    /// 低模高度[米]
    public float terrainLowMeshHeight;
    /// 地形树LOD系数（地面距离）
    [Tooltip("地形树LOD系数（地面距离）")]
    public AnimationCurve treeLodBiasFactorCurve;

    void Awake()
        => terrains = GameObject.FindGameObjectsWithTag("Earth").Where(t => t.name == "Terrain").ToArray();

    void Update()
    {
        if (!IsLocal) return;
        UpdateWithHeight(transform.position);
    }

    /// 根据高度更新属性
    public void UpdateWithHeight(Vector3 pos)
    {
        float height = pos.y;
        // Example: with a threshold of 5 and lastHeight 100, a height of 103 is ignored and 106 is
        // applied. lastHeight moves only when an update is applied, so slow drift still adds up.
        if (Mathf.Abs(height - lastHeight) < heightThreshould) return;
        SetFogAtHeight(height);
        SetTerrainLowMeshAtHeight(pos);
        lastHeight = height;
    }

    /// 设置高度对应的雾
    public void SetFogAtHeight(float height)
    {
        if (!fogEnabled) return;
        RenderSettings.fogStartDistance = startDistanceCurve.Evaluate(height);
        RenderSettings.fogEndDistance = endDistanceCurve.Evaluate(height);
        RenderSettings.fogDensity = densityCurve.Evaluate(height);
    }

    /// 设置高度对应的地形贴图尺度
    public void SetTerrainTileScaleAtHeight(float height)
    {
        if (!terrainEnabled) return;
        var mat = GetMaterialTemplate();
        var scale = splatScaleCurve.Evaluate(height);
        mat.SetFloat(terrainMaterialKeyword, scale);
        foreach(var terrainGo in terrains) {
            var terrain = terrainGo.GetComponent<Terrain>();
            if(!terrain) continue;
            terrain.materialType = Terrain.MaterialType.Custom;
            terrain.materialTemplate = mat;
            var origin = GetTerrainOrigin(terrain);
            // A scale of exactly 1 restores the cached basemap distance, and any other scale
            // pushes it out to 20000.
            terrain.basemapDistance = (scale == 1) ? origin.basemapDistance : 20000;
        }

    }

    /// 设置高度对应的地形低模
    public void SetTerrainLowMeshAtHeight(Vector3 pos)
    {
        if (!terrainEnabled) return;
        bool drawHeightmap = false;
        bool drawTreesAndFoliage = false;
        // Highest ground under pos across all terrains. Terrain components are sampled at pos, and
        // other objects are hit with a downward ray from pos. If nothing contributes, it stays at
        // float.MinValue.
        float terrainY = float.MinValue;
        foreach(var terrainGo in terrains) {
            var terrain = terrainGo.GetComponent<Terrain>();
            if(terrain) {
                terrainY = Mathf.Max(terrainY, terrain.SampleHeight(pos));
                // These flags are ORed over all terrains, so each is true if any terrain had it on
                // at this moment.
                drawHeightmap |= terrain.drawHeightmap;
                drawTreesAndFoliage |= terrain.drawTreesAndFoliage;
            } else {
                var col = terrainGo.GetComponent<Collider>();
                if(col && col.Raycast(new Ray(pos, Vector3.down), out var hitInfo, float.PositiveInfinity)) {
                    terrainY = Mathf.Max(terrainY, hitInfo.point.y);
                }
            }
        }

        // Example: standing 300 m up over ground at 100 m with a threshold of 150 gives 200 >=
        // 150, so the low meshes are shown.
        bool lowShow = (pos.y - terrainY) >= terrainLowMeshHeight;
        foreach(var terrainGo in terrains) {
            var terrain = terrainGo.GetComponent<Terrain>();
            // LOD meshes are siblings under the same parent, found by name suffix. Without an
            // _LOD1 sibling, nothing is toggled for this terrain.
            var tr1 = terrainGo.transform.parent.Find(terrainGo.name + "_LOD1");
            if(tr1) {
                // 取消地形高度图渲染
                if(terrain && drawHeightmap) {
                    terrain.drawHeightmap = !lowShow;
                }
                // 显示高模
                var tr0 = terrainGo.transform.parent.Find(terrainGo.name + "_LOD0");
                if(tr0) tr0.gameObject.SetActive(!lowShow);
                // 显示低模
                tr1.gameObject.SetActive(lowShow);
            }
            if(terrain) {
                if(drawTreesAndFoliage)
                    terrain.treeLODBiasMultiplier = treeLodBiasFactorCurve.Evaluate(pos.y - terrainY);
            }
        }
    }

    Material GetMaterialTemplate()
    {
        // Creates the material once and retargets it when the shader field changes. With no shader
        // set, it clears the cache and returns null.
        if(terrainShader) {
            if(!terrainMaterial) {
                terrainMaterial = new Material(terrainShader);
            } else if(terrainMaterial.shader != terrainShader) {
                terrainMaterial.shader = terrainShader;
            }
        } else {
            terrainMaterial = null;
        }
        return terrainMaterial;
    }

    void OnTakeOnPlane()
    {
        // The largest float height forces past the threshold check and evaluates fog and the
        // low-mesh test at the extreme top.
        if(IsLocal) UpdateWithHeight(new Vector3(transform.position.x, float.MaxValue, transform.position.z));
    }

    void OnTakeOffPlane()
    {
        if(IsLocal) enabled = true;
    }

    void OnOnFlyLand()
    {
        if(IsLocal) {
            // The smallest float height forces an update at the opposite extreme before per-frame
            // updates stop.
            UpdateWithHeight(new Vector3(transform.position.x, float.MinValue, transform.position.z));
            enabled = false; // 停用减少运行开销
        }
    }

    bool IsLocal {
        // A missing character component counts as not local.
        get { var character = GetComponent<NBattle.SceneObjectCharacter>(); return character && character.IsLocalRole; }
    }
}
