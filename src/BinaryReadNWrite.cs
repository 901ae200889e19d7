using System.IO;

/// <summary>
/// Whole binary data files in the game's data folder (SelleRia.FileTool.ConfigFileBasicPath), else as shipped in
/// Resources (SelleRia.FileTool.ConfigResourcesPath, the file name with .bytes added).
/// </summary>
public static class BinaryReadNWrite
{
    /// <summary>
    /// Null when the file exists in neither.
    /// </summary>
    public static byte[] ReadAsBytes(string fileName)
    {
        string path = SelleRia.FileTool.ConfigFileBasicPath + fileName;
        if (File.Exists(path)) return File.ReadAllBytes(path);
        UnityEngine.TextAsset shipped = UnityEngine.Resources.Load<UnityEngine.TextAsset>(SelleRia.FileTool.ConfigResourcesPath + fileName);
        return shipped == null ? null : shipped.bytes;
    }
}
