using System.IO;

/// <summary>
/// Whole binary data files in the game's data folder (SelleRia.FileTool.ConfigFileBasicPath).
/// </summary>
public static class BinaryReadNWrite
{
    /// <summary>
    /// Null when the file does not exist.
    /// </summary>
    public static byte[] ReadAsBytes(string fileName)
    {
        string path = SelleRia.FileTool.ConfigFileBasicPath + fileName;
        return File.Exists(path) ? File.ReadAllBytes(path) : null;
    }
}
