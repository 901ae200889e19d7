/*
 * Asset that holds raw grass transforms and turns them into spatial groups, each small enough for
 * one instanced draw. Rebuild sorts every entry of rawData into square cells of gridWidth over a
 * 2000-unit map centred on the origin. Cells holding 1023 or more instances are split into
 * quadrants by GrassCullingGroup.SubGroup, and PostProcess bakes each group's matrices. Groups is
 * built lazily on first access. BillboardMatrices derives translation-only matrices from the same
 * groups and is reset whenever Rebuild runs. ReadBinary and ReadGroupP parse the instanced-grass
 * binary layout into a flat list of TR values.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;

public class GrassData : ScriptableObject {
    public Mesh lod0Mesh;
    public Material lod0Material;

    public Mesh billboardMesh;
    public Material billboardMaterial;

    /// <summary>
    /// Source positions and rotations; every entry is placed into a group on each Rebuild.
    /// </summary>
    [HideInInspector]
    public List<TR> rawData;

    public float gridWidth = 64;
    /// <summary>
    /// The map spans -1000 to 1000 on x and z, which the offset of 1000 in AddInst relies on.
    /// </summary>
    public const float mapWidth = 2000f;
    private GrassCullingGroup[,] groupGrid;

    private List<GrassCullingGroup> _groups;
    public List<GrassCullingGroup> Groups{
        get {
            // The first access builds the groups from rawData; later calls return the cached list
            // until Rebuild runs again.
            if (_groups == null) Rebuild();
            return _groups;
        }
    }
    private Matrix4x4[][] _billboardMatrices;

    /// <summary>
    /// Built lazily with one array per group, in the same order and length as Groups[i].TRs. It
    /// uses only the translation, with identity rotation and scale, because the renderer turns the
    /// billboard to face the camera by rotating its vertices.
    /// </summary>
    public Matrix4x4[][] BillboardMatrices {
        get {
            if (_billboardMatrices == null) {
                _billboardMatrices = new Matrix4x4[Groups.Count][];
                for (int i = 0; i < Groups.Count; i++) {
                    var trs = Groups[i].TRs;
                    _billboardMatrices[i] = new Matrix4x4[trs.Count];
                    for (int j = 0; j < trs.Count; j++) {

                        _billboardMatrices[i][j] = Matrix4x4.TRS(trs[j].t, Quaternion.identity, Vector3.one);
                    }
                }
            }
            return _billboardMatrices;
        }
    }

    /// <summary>
    /// Sizes the cell grid; with gridWidth 64 that is ceil(2000 / 64) + 1 = 33 cells per side.
    /// Rebuild sizes it again from the current gridWidth.
    /// </summary>
    public GrassData() {
        int gridCount = Mathf.CeilToInt(mapWidth / gridWidth) + 1;
        groupGrid = new GrassCullingGroup[gridCount, gridCount];
    }

    /// <summary>
    /// Maps an instance to a cell: the first grid index comes from world z and the second from
    /// world x, each shifted by 1000 and divided by gridWidth. Example with gridWidth 64: x = 100
    /// gives (100 + 1000) / 64 = 17.19, so index 17, and the cell's centre x is -1000 + 17 * 64 +
    /// 32 = 120. A new cell takes its height from the first instance that lands in it and has zero
    /// height extent.
    /// </summary>
    private void AddInst(TR v) {
        int z = (int)((v.t.x  + 1000)/ gridWidth);
        int x = (int)((v.t.z + 1000) / gridWidth);
        if (groupGrid[x, z] == null) {
            groupGrid[x, z] = new GrassCullingGroup() {
                bounds = new Bounds(
                    new Vector3(-1000 + z * gridWidth + gridWidth / 2, v.t.y, -1000 + x * gridWidth + gridWidth / 2),
                    new Vector3(gridWidth, 0, gridWidth)
                )
            };
        }
        groupGrid[x, z].TRs.Add(v);
    }


    /// <summary>
    /// Must run after rawData or gridWidth changes. Cells with fewer than 1023 instances become one
    /// group each, larger cells are split, and empty cells produce no group.
    /// </summary>
    public void Rebuild() {
        int gridCount = Mathf.CeilToInt(mapWidth / gridWidth) + 1;
        groupGrid = new GrassCullingGroup[gridCount, gridCount];
        for (int i = 0; i < rawData.Count; i++) {
            AddInst(rawData[i]);
        }
        var groups = new List<GrassCullingGroup>();
        for (int iR = 0; iR < groupGrid.GetLength(0); iR++) {
            for (int iC = 0; iC < groupGrid.GetLength(1); iC++) {
                if (groupGrid[iR, iC] == null) continue;
                if (groupGrid[iR, iC].TRs.Count >= GrassCullingGroup.INSTANCE_LIMIT) {
                    // 分组算法在格子内不适用时
                    groups.AddRange(groupGrid[iR, iC].SubGroup());
                } else {
                    groups.Add(groupGrid[iR, iC]);
                }
            }
        }
        // PostProcess throws if a group still holds 1023 or more instances, so every group here
        // must already be under the limit.
        for (int i = 0; i < groups.Count; i++) {
            groups[i].PostProcess();
        }
        _groups = groups;

        // rebuild billboard matrix next access
        _billboardMatrices = null;
    }

    /// <summary>
    /// DefFileName 文件中的顺序为：
    /// 文件版本，group数量，每个group有 group名（32byte）、inst数量，每个inst有pos和rot
    /// </summary>
    private const int GPUInstancedVersion = 1; // 文件版本号
    private const string DefFileName = "GPUInstanced_Grass.b";
    /// <summary>
    /// Reads the file into one flat list of TR values, dropping group boundaries and names; it
    /// returns null when the version field does not match.
    /// </summary>
    private static List<TR> ReadBinary() {
        var bytes = BinaryReadNWrite.ReadAsBytes(DefFileName);

        var data = new List<TR>();
        using (var stream = new MemoryStream(bytes)) {
            using (BinaryReader reader = new BinaryReader(stream, Encoding.UTF8)) {
                // FileVersion
                int fileVersion = reader.ReadInt16();
                if (fileVersion != GPUInstancedVersion) {
                    Debug.LogError("-->path文件版本不匹配，当前期望 " + GPUInstancedVersion + " ，文件版本为 " + fileVersion);
                    return null;
                }

                int count = reader.ReadInt16();
                for (int i = 0; i < count; i++) {
                    // ReadGroupP is an iterator, so AddRange performs the actual reads. Each group
                    // must be fully enumerated before the next one is read and before the reader
                    // is disposed, or the stream position would be wrong.
                    data.AddRange(ReadGroupP(reader));
                }
            }
        }
        return data;
    }

    /// <summary>
    /// Skips the 32-byte name and reads a signed 16-bit count. It then yields one TR per 28-byte
    /// record: three position floats followed by four rotation floats (x, y, z, w).
    /// </summary>
    private static IEnumerable<TR> ReadGroupP(BinaryReader r) {
        // GroupName
        var ig = new GrassCullingGroup();
        {
            var nameBytes = new byte[32];
            r.Read(nameBytes, 0, 32);
        }

        // InstanceCount
        int count = r.ReadInt16();

        for (int i = 0; i < count; ++i) {
            var t = new Vector3(r.ReadSingle(), r.ReadSingle(), r.ReadSingle());
            var rot = new Quaternion(r.ReadSingle(), r.ReadSingle(), r.ReadSingle(), r.ReadSingle());
            yield return new TR() {
                t = t,
                r = rot
            };
        }
    }

    /// <summary>
    /// A culling group holds the instances inside one square area, its bounds, and the matrices
    /// baked from those instances for a single instanced draw.
    /// </summary>
    public class GrassCullingGroup {
        public Matrix4x4[] Matrix;
        public List<TR> TRs = new List<TR>();
        public Bounds bounds;

        /// <summary>
        /// Matches the limit of 1023 instances per DrawMeshInstanced call; group sizes are kept
        /// strictly below it.
        /// </summary>
        public const int INSTANCE_LIMIT = 1023;

        /// <summary>
        /// Bakes one matrix per TR at unit scale. The array length equals the instance count, which
        /// the renderer passes as the draw count.
        /// </summary>
        public void PostProcess() {
            if (TRs.Count >= INSTANCE_LIMIT) {
                throw new Exception("同一分组下实例数不能超过" + INSTANCE_LIMIT);
            }
            Matrix = new Matrix4x4[TRs.Count];
            for (int i = 0; i < TRs.Count; i++) {
                Matrix[i] = Matrix4x4.TRS(TRs[i].t, TRs[i].r, Vector3.one);
            }
        }

        /// <summary>
        /// Splits the group into four quadrants around its centre, each half as wide. Example:
        /// bounds 64 wide give extents of 32, quadrant centres offset by 16 on x and z, and a
        /// quadrant size of 32. Instances exactly on a centre line go to the lower side. Empty
        /// quadrants are dropped, and any quadrant still holding 1023 or more instances is split
        /// again recursively.
        /// </summary>
        public IEnumerable<GrassCullingGroup> SubGroup() {
            var subExtent = bounds.extents.x / 2;
            var subSize = bounds.extents;
            var center = bounds.center;

            // 分割
            var sub = new[] {
                new GrassCullingGroup() {
                    bounds = new Bounds(new Vector3(center.x - subExtent, center.y, center.z - subExtent),subSize)
                },
                new GrassCullingGroup() {
                    bounds = new Bounds(new Vector3(center.x - subExtent, center.y, center.z + subExtent),subSize)
                },
                new GrassCullingGroup() {
                    bounds = new Bounds(new Vector3(center.x + subExtent, center.y, center.z - subExtent),subSize)
                },
                new GrassCullingGroup() {
                    bounds = new Bounds(new Vector3(center.x + subExtent, center.y, center.z + subExtent),subSize)
                }
            };

            int error = 0;
            for (int i = 0; i < TRs.Count; i++) {
                var t = TRs[i].t;
                bool xOver = t.x > center.x;
                bool zOver = t.z > center.z;

                int subIdx;
                if (!xOver && !zOver) {
                    subIdx = 0;
                } else if (!xOver && zOver) {
                    subIdx = 1;
                } else if (xOver && !zOver) {
                    subIdx = 2;
                } else { //xOver && zOver {
                    subIdx = 3;
                }
                sub[subIdx].TRs.Add(TRs[i]);
            }

            if (error != 0) {
                Debug.LogError("grouping errors: " + error);
            }

            for (int i = 0; i < sub.Length; i++) {
                if (sub[i].TRs.Count == 0) continue;
                if (sub[i].TRs.Count >= INSTANCE_LIMIT) {
                    foreach (var ssub in sub[i].SubGroup()) {
                        yield return ssub;
                    }
                } else {
                    yield return sub[i];
                }
            }
        }
    }
}
