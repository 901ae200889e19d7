/*
 * Draws the groups of a GrassData asset with GPU instancing and uses a Unity CullingGroup to pick
 * a detail level for each group. OnEnable copies meshes and materials from the asset, gives each
 * group a bounding sphere around its centre, and sets two distance bands measured from the camera.
 * Each Update, visible groups in the nearest band draw the full mesh. Groups in the second band
 * draw a camera-facing billboard when billboardEnabled is set, and anything farther is skipped.
 * OnDisable releases the culling group.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

[ExecuteInEditMode]
public class GrassRenderer : MonoBehaviour {
    [System.Serializable]
    public struct GrassLodLevel {
        public Mesh mesh;
        public Material material;
    }

    public bool billboardEnabled;

    public Camera mainCamera;
    GrassLodLevel lodMesh;

    /// <summary>
    /// Holds a private copy of the billboard mesh, because its vertices are rewritten whenever the
    /// camera turns.
    /// </summary>
    GrassLodLevel lodBillboard;

    public GrassData data;

    // billboard 切换距离
    public float lod0Distance = 50f;
    // culling 切换距离
    public float billBoardDistance = 300f;

    private UnityEngine.CullingGroup cullingGroup;

    // 当前lod渲染的group数目
    private int currentGroups;

    /// <summary>
    /// Replaced with data.gridWidth in OnEnable.
    /// </summary>
    private float gridWidth = 16f;

    // 优化billboard时记录摄像机位置，摄像机没有旋转时不重算billboard顶点位置
    Quaternion lastRotation = new Quaternion(float.NaN, float.NaN, float.NaN, float.NaN);

    List<Vector3> billVertices;
    List<Vector3> billVerticesTmp;

    /// <summary>
    /// billVerticesTmp gets four zero entries up front so Update can assign by index; billVertices
    /// is filled from the billboard mesh in OnEnable.
    /// </summary>
    public GrassRenderer() {
        billVertices = new List<Vector3>(4);
        billVerticesTmp = new List<Vector3>(4);
        for (int i = 0; i < billVerticesTmp.Capacity; i++) {
            billVerticesTmp.Add(Vector3.zero);
        }
    }

    /// <summary>
    /// Disables the component when there is no data or the device lacks instancing. Sphere i is
    /// built from data.Groups[i], and Update and the gizmos rely on that index match when they
    /// query the culling group.
    /// </summary>
    private void OnEnable() {
        if (!data) {
            enabled = false;
            return;
        }
        if (!SystemInfo.supportsInstancing) {
            enabled = false;
            Debug.LogError("Instancing not support");
            return;
        }
        mainCamera = Camera.main;
        lodMesh.mesh = data.lod0Mesh;
        lodMesh.material = data.lod0Material;

        if (data.billboardMaterial) {
            lodBillboard.material = data.billboardMaterial;
            var m = new Mesh();
            data.billboardMesh.GetVertices(billVertices);
            m.SetVertices(billVertices);
            m.uv = data.billboardMesh.uv;
            m.triangles = data.billboardMesh.triangles;
            lodBillboard.mesh = m;
        }

        gridWidth = data.gridWidth;
        // culling
        var radius = new Vector2(gridWidth, gridWidth).magnitude / 2f;
        BoundingSphere[] bounds = data.Groups.Select(g => new BoundingSphere(g.bounds.center, radius)).ToArray() ;

        cullingGroup = new CullingGroup();
        cullingGroup.targetCamera = mainCamera;
        cullingGroup.SetBoundingSpheres(bounds);
        cullingGroup.SetDistanceReferencePoint(mainCamera.transform);
        // Band 0 is closer than lod0Distance, band 1 is closer than billBoardDistance, and band 2
        // is everything beyond.
        boundingDistances = new float[] { lod0Distance, billBoardDistance };
        cullingGroup.SetBoundingDistances(boundingDistances);
    }

    /// <summary>
    /// Colours group outlines in the editor: red for visible near groups, yellow for visible
    /// billboard-band groups, white for the far band, and blue otherwise.
    /// </summary>
    private void OnDrawGizmosSelected() {
        if (!enabled) return;
        if (data.Groups != null && cullingGroup != null) {
            for (int i = 0; i < data.Groups.Count; i++) {
                GrassData.GrassCullingGroup ig = data.Groups[i];
                int lod = cullingGroup.GetDistance(i);
                if (cullingGroup.IsVisible(i) && lod == 0) {
                    Gizmos.color = Color.red;
                } else if (cullingGroup.IsVisible(i) && lod == 1) {
                    Gizmos.color = Color.yellow;
                } else if (lod == 2) {
                    Gizmos.color = Color.white;
                } else {
                    Gizmos.color = Color.blue;
                }
                Gizmos.DrawWireCube(ig.bounds.center, ig.bounds.size);
            }
        }
    }

    float[] boundingDistances = new float[2];
    private void Update() {
        bool rotationDirty = false;
        var roationNow = mainCamera.transform.rotation;
        if (roationNow != lastRotation) {
            rotationDirty = true;
        }

        // In the editor a null camera makes the draws appear in every camera, including scene
        // views; in a player only the main camera gets them.
        Camera renderCamera = Application.isEditor ? null : Camera.main;
        currentGroups = 0;
        for (int i = 0; i < data.Groups.Count; i++) {
            if (!cullingGroup.IsVisible(i)) continue;

            var distance = cullingGroup.GetDistance(i);

            // Without billboards, the second band also draws the full mesh.
            if (distance == 0 || (distance == 1 && !billboardEnabled)) {
                // near lod 
                Graphics.DrawMeshInstanced(lodMesh.mesh, 0, lodMesh.material, data.Groups[i].Matrix, data.Groups[i].Matrix.Length, null, UnityEngine.Rendering.ShadowCastingMode.Off, false, 0, renderCamera);
            } else if (distance == 1) {
                if (rotationDirty) {
                    // 由于billboard总是朝着摄像机，故我们旋转顶点而不是旋转Matrix
                    for (int j = 0; j < billVertices.Count; j++) {
                        // The stored vertices are turned 90 degrees about y and then by the camera
                        // rotation. This runs at most once per frame, because rotationDirty is
                        // cleared after the first billboard group.
                        billVerticesTmp[j] = roationNow * Quaternion.Euler(0, 90, 0) * billVertices[j];
                    }
                    lodBillboard.mesh.SetVertices(billVerticesTmp);
                    lastRotation = roationNow;
                    rotationDirty = false;
                }
                // The count comes from Groups[i].Matrix, which has the same length as
                // BillboardMatrices[i] because both are built from the group's TRs.
                Graphics.DrawMeshInstanced(lodBillboard.mesh, 0, lodBillboard.material, data.BillboardMatrices[i], data.Groups[i].Matrix.Length, null, UnityEngine.Rendering.ShadowCastingMode.Off, false, 0, renderCamera);
            } else {
                continue;
            }
            currentGroups++;
        }
    }

    private void OnDisable() {
        if (cullingGroup != null) {
            cullingGroup.Dispose();
            cullingGroup = null;
        }
    }
}
