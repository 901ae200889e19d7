/*
 * Loads instance transforms for one shared prefab from a binary file and draws them every frame
 * with GPU instancing. Update keeps calling InitializeOne until both a prefab and a main camera
 * exist. InitializeOne clears earlier state, parses the file through ReadBinary and ReadGroup into
 * InstGroup objects, and takes the mesh and material from the prefab. After that, Update issues
 * one DrawMeshInstanced call per group. LateUpdate draws whatever transforms are in mTfs2, using
 * the reusable mTestMatrix buffer.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Text;
using UnityEngine.Serialization;

// 可以大批量复制、分散相同模型ab之类的（Object.instance model）

[Serializable]
[ExecuteInEditMode]
public class GPUInstancedManager : MonoBehaviour
{
    /// <summary>
    /// Compared with the first two bytes of the file; ReadBinary stops loading when they differ.
    /// </summary>
    public const int GPUInstancedVersion = 1;   // 文件版本号
    public const int HeadSize = 4;      // FileVersion(short) + GroupCount(short)
    public const int GroupSize = 34;    // GroupName(32) + InstanceCount(short)
    public const int TFSize = 28;       // Tf(12) + Rot(4*4)
    public const string DefFileName = "GPUInstanced_Grass.b";
	public GameObject SharedPrefab;
    private Mesh mMesh;
    private Material mMat;
    private Matrix4x4[]     mMatrix;


    private Camera          mMainCamera;
    private Rect            mPointInACameraRect = new Rect(0, 0, 1, 1);

    private List<TF>        mTfs2 = new List<TF>();
    /// <summary>
    /// Scratch buffer reused by LateUpdate; its 1023 entries cap how many transforms one LateUpdate
    /// draw can take.
    /// </summary>
    private Matrix4x4[]     mTestMatrix = new Matrix4x4[1023];
    private int             mCurIndex;
    private int             mLastIndex;
    [RangeAttribute(1, 1023)]
    public int MaxRenderNum = 1023;

    //------------------------------------------
    private List<InstGroup> mInstGroups2 = new List<InstGroup>();
    /// <summary>
    /// Collects every transform read from the file across all groups, in file order; it is cleared
    /// on each InitializeOne.
    /// </summary>
    private InstGroup mAllInstGroups = new InstGroup();
    private List<InstGroup> mInstGroups = new List<InstGroup>();
    public int LOD = 30;
    /// <summary>
    /// Stays false until InitializeOne finds both SharedPrefab and Camera.main, so Update retries
    /// initialization every frame until then.
    /// </summary>
    private bool mInitializeOne = false;
	// Use this for initialization
	public void InitializeOne () {
	    if (SharedPrefab == null || Camera.main == null)
	    {
	        return;
	    }
	    mInitializeOne = true;
	    mMainCamera = Camera.main;
        WelvoLor.LogManager.LogDebug("-->InitializeOne OK!");

        // Clearing before ReadBinary keeps a repeated initialization from appending a second copy
        // of the file's groups.
        mAllInstGroups.Tfs.Clear();
	    mInstGroups.Clear();
	    mCurIndex = 0;
	    mLastIndex = 0;

        // read binary tf file
	    ReadBinary();

        // 设置 shared mesh
        var meshFilter = SharedPrefab.GetComponent<MeshFilter>();
        // Without a MeshFilter, mMesh and mMat keep whatever values they held before.
        if (meshFilter)
        {
            mMesh = SharedPrefab.GetComponent<MeshFilter>().sharedMesh;
            mMat = SharedPrefab.GetComponent<Renderer>().sharedMaterial;
        }

        // test
        for (int i = 0; i < mTestMatrix.Length; ++i)
	    {
	        mTestMatrix[i] = Matrix4x4.identity;
	    }
    }

    void Update () 
    {
        if (!mInitializeOne)
        {
            InitializeOne();
        }
        else
        {
            mTfs2.Clear();
            for (int i = 0; i < mInstGroups.Count; ++i)
            {
                // Shadows are neither cast nor received, the layer is 0, and a null camera draws
                // the group in every camera. The count passed is the full fixed length of the
                // group's matrix array.
                Graphics.DrawMeshInstanced(mMesh, 0, mMat, mInstGroups[i].Matrix, mInstGroups[i].Matrix.Length, null, UnityEngine.Rendering.ShadowCastingMode.Off, false, 0, null);
            }
        }

    }
    /// <summary>
    /// Turns each queued position and rotation in mTfs2 into a matrix at unit scale and draws them
    /// all in one instanced call. The list's count must not exceed the 1023 slots of mTestMatrix.
    /// </summary>
    void LateUpdate()
    {
        if (mTfs2.Count == 0)
        {
            return;
        }
        for (int i = 0; i < mTfs2.Count; ++i)
        {
            mTestMatrix[i].SetTRS(mTfs2[i].p, mTfs2[i].Rot, Vector3.one);
        }
        Graphics.DrawMeshInstanced(mMesh, 0, mMat, mTestMatrix, mTfs2.Count, null, UnityEngine.Rendering.ShadowCastingMode.Off, false, 0, null);

    }
   /// <summary>
   /// True only when the point projects inside the viewport square (x and y between 0 and 1) and
   /// its view depth z lies between the near clip plane and LOD world units. Example: with LOD 30,
   /// a point in the middle of the screen 40 units ahead fails the depth test.
   /// </summary>
   public bool IsAPointInACamera(Camera cam, Vector3 wordPos)
    {
        bool inCameraRect = false;
        Vector3 v = cam.WorldToViewportPoint(wordPos);
       inCameraRect = mPointInACameraRect.Contains(v);
        bool inCameraTzRecg = false;
        if (v.z >= cam.nearClipPlane && v.z <= LOD)
            inCameraTzRecg = true;
        return inCameraRect && inCameraTzRecg;
    }


    // reading
    void ReadBinary()
    {
        var bytes = BinaryReadNWrite.ReadAsBytes(DefFileName);

        if (bytes == null)
        {
            WelvoLor.LogManager.LogError("-->Failed to read data from ", DefFileName);
            return;
        }
        // With the constants above this is 4 + 34 + 28 = 66 bytes.
        if (bytes.Length < HeadSize + GroupSize + TFSize)    // at least one group with one instance
        {
            WelvoLor.LogManager.LogError("-->错误的文件长度！！");
            return;
        }

        int offset = 0;

        // FileVersion
        int fileVersion = BitConverter.ToInt16(bytes, offset);
        if (fileVersion != GPUInstancedVersion)
        {
            WelvoLor.LogManager.LogError("-->path文件版本不匹配，当前期望 ", GPUInstancedVersion, " ，文件版本为 ", fileVersion);
            return;
        }
        offset += 2;

        // GroupCount
        int count = BitConverter.ToInt16(bytes, offset);
        // The field is signed, so a group count of zero or below stops the load before any group
        // is read.
        if (count <= 0)
        {
            Debug.LogError("-->错误的group数量!");
            return;
        }
        offset += 2;

        // Groups
        for (int i = 0; i < count; ++i)
        {
            // ReadGroup moves offset past each group it consumes, so groups must be read in file
            // order.
            ReadGroup(bytes, ref offset);
        }

        // check the len
        int totalInst = 0;
        for (int i = 0; i < mInstGroups.Count; ++i )
        {
            totalInst += mInstGroups[i].Tfs.Count;
        }
        WelvoLor.LogManager.LogDebug("-->GPUInstanced Loaded ", totalInst, " obj, Group: ", mInstGroups.Count);
    }

    /// <summary>
    /// Parses one group at offset: a 32-byte UTF-8 name padded with NUL characters, a signed 16-bit
    /// instance count, then count records of TFSize bytes each. If either the group header or its
    /// records do not fit in the remaining bytes, it returns without adding the group.
    /// </summary>
    void ReadGroup(Byte[] bytes, ref int offset)
    {
        if (bytes.Length - offset < GroupSize)
        {
            return;
        }

        var g = new InstGroup();

        // GroupName
        g.Name = Encoding.UTF8.GetString(bytes, offset, 32).TrimEnd('\0');
        offset += 32;

        // InstanceCount
        int count = BitConverter.ToInt16(bytes, offset);
        offset += 2;

        // The count is a signed 16-bit value. Instances past 1023, the fixed size of
        // InstGroup.Matrix, get no matrix in the loop below.
        if (bytes.Length - offset < TFSize * count)
        {
            return;
        }
        // TF[]
        for (int i = 0; i < count; ++i)
        {
            TF tf = new TF();
            tf.p.x = BitConverter.ToSingle(bytes, offset);
            offset += 4;
            tf.p.y = BitConverter.ToSingle(bytes, offset);
            offset += 4;
            tf.p.z = BitConverter.ToSingle(bytes, offset);
            offset += 4;
            tf.Rot.x = BitConverter.ToSingle(bytes, offset);
            offset += 4;
            tf.Rot.y = BitConverter.ToSingle(bytes, offset);
            offset += 4;
            tf.Rot.z = BitConverter.ToSingle(bytes, offset);
            offset += 4;
            tf.Rot.w = BitConverter.ToSingle(bytes, offset);
            offset += 4;
            g.Tfs.Add(tf);
            // Each transform also goes into the list shared by all groups.
            mAllInstGroups.Tfs.Add(tf);
        }
        // Matrices are built at unit scale for at most the first 1023 transforms; slots beyond the
        // group's count stay all-zero matrices.
        for (int i = 0; i < Math.Min(g.Tfs.Count, g.Matrix.Length); ++i)
        {
            g.Matrix[i] = Matrix4x4.identity;
            g.Matrix[i].SetTRS(g.Tfs[i].p, g.Tfs[i].Rot, Vector3.one);
        }
        mInstGroups.Add(g);
    }

}

/// <summary>
/// Holds one group's transforms together with a fixed 1023-slot matrix array that ReadGroup fills
/// from them.
/// </summary>
public class InstGroup
{
    public string Name;
    public Matrix4x4[]  Matrix = new Matrix4x4[1023];
    public List<TF>     Tfs = new List<TF>();
}
