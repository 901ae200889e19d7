/*
 * Static helpers for reading and writing text, JSON and raw bytes. Text reads and writes default
 * to Application.persistentDataPath plus "/Resources/DataFiles/". ReadConfigByUnity instead loads
 * a TextAsset through Resources with a "DataFiles/" prefix. Paths are built by plain concatenation
 * of path and fileName, so a custom path needs its own trailing separator. Read, Write and
 * WriteToTestAppend create the folder and file when they are missing, and text is encoded and
 * decoded with Encoding.Default in both directions. WriteJson and ReadJSON add JsonUtility on top
 * of Write and Read.
 */
namespace SelleRia
{
    using System;
    using System.IO;
    using System.Text;
    using UnityEngine;

    /// <summary>
    /// 文件工具类封装
    /// </summary>
    public class FileTool
    {
        public static string ConfigFileBasicPath = Application.persistentDataPath + "/Resources/DataFiles/";
        /// <summary>
        /// This path is relative to a Resources folder, not to the file system.
        /// </summary>
        public static string ConfigResourcesPath = "DataFiles/";

        /// <summary>
        /// 读取服务器端数据配置
        /// </summary>
        /// <param name="fileName">包含后缀的文件名</param>
        /// <param name="path">具体路径(如果不填就是手游的基础路径)</param>
        public static string ReadConfigByUnity(string fileName, string path = "")
        {
            // Only the empty string selects the default; any other value is used exactly as given.
            if (path == string.Empty)
            {
                path = ConfigResourcesPath;
            }

            try
            {
                // Only a UnityException is caught, logged and turned into null; other exceptions
                // reach the caller.
                TextAsset txtAsset = Resources.Load<TextAsset>(path + fileName);
                return txtAsset.text;
            }
            catch (UnityException e)
            {
                Debug.LogError(e);
                return null;
            }
        }

        public static string Read(string fileName, string path = "")
        {
            if (path == string.Empty)
            {
                path = ConfigFileBasicPath;
            }

            ///如果不存在文件夹则创建文件夹
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            ///如果不存在文件则创建
            if (!File.Exists(path + fileName))
            {
                // File.Create returns an open stream; disposing it at once releases the handle
                // before the file is opened again below.
                File.Create(path + fileName).Dispose();
            }

            try
            {
                // 读二进制
                FileStream aFileFile = new FileStream(path + fileName, FileMode.Open);
                aFileFile.Seek(0, SeekOrigin.Begin);

                // The char buffer holds ten chars per byte, more than a decoder produces from that
                // input, and only the charCount chars written are used; a 4-byte file gets a
                // 40-char buffer.
                byte[] array = new byte[aFileFile.Length];
                char[] chArray = new char[aFileFile.Length * 10];
                aFileFile.Read(array, 0, (int)aFileFile.Length);
                // Uses the same Encoding.Default as Write, so text written there decodes the same
                // way here.
                Decoder decoder = Encoding.Default.GetDecoder();
                int charCount = decoder.GetChars(array, 0, array.Length, chArray, 0);
                aFileFile.Close();
                return new string(chArray, 0, charCount);
            }
            catch (IOException e)
            {
                // An IOException is logged and gives null instead of text.
                Debug.LogError(e);
                return null;
            }
        }

        /// <summary>
        /// 在文件中追加文本
        /// </summary>
        /// <param name="WriteStr">需要写入的字符串</param>
        /// <param name="fileName">包含后缀的文件名</param>
        /// <param name="path">具体路径(如果不填就是手游的基础路径)</param>
        public static void WriteToTestAppend(string WriteStr, string fileName, string path = "")
        {
            if (path == string.Empty)
            {
                path = ConfigFileBasicPath;
            }

            ///如果不存在文件夹则创建文件夹
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            ///如果不存在文件则创建
            if (!File.Exists(path + fileName))
            {
                File.Create(path + fileName).Dispose();
            }

            // Every append is prefixed with "|": appending "a" then "b" to an empty file leaves
            // "|a|b".
            File.AppendAllText(path + fileName, "|" + WriteStr);
        }

        /// <summary>
        /// 写入文件
        /// </summary>
        /// <param name="fileName">包含后缀的文件名</param>
        /// <param name="context">写入的文本</param>
        /// <param name="path">具体路径(如果不填就是手游的基础路径)</param>
        public static void Write(string fileName, string context, string path = "")
        {
            if (path == string.Empty)
            {
                path = ConfigFileBasicPath;
            }

            ///如果不存在文件夹则创建文件夹
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            ///如果不存在文件则创建
            if (!File.Exists(path + fileName))
            {
                File.Create(path + fileName).Dispose();
            }

            // FileMode.Create truncates an existing file, so context replaces the old contents
            // completely.
            FileStream aFileFile = new FileStream(path + fileName, FileMode.Create);
            byte[] Bts = Encoding.Default.GetBytes(context);
            aFileFile.Write(Bts, 0, Bts.Length);
            aFileFile.Flush();
            aFileFile.Close();
        }
        /// <summary>
        /// 删除文件
        /// </summary>
        public static void DelFile(string fileName, string path = "")
        {
            if (path == string.Empty)
            {
                path = ConfigFileBasicPath;
            }

            // A missing folder or file makes the call return quietly instead of throwing.
            if(!Directory.Exists(path))
            {
                return;
            }

            if(!File.Exists(path + fileName))
            {
                return;
            }

            File.Delete(path + fileName);
        }

        /// <summary>
        /// 将数据写入由各段路径拼接而成的文件(覆盖原内容)
        /// </summary>
        /// <param name="data"></param>
        /// <param name="filePath"></param>
        public static void ReplaceLocalRes(byte[] data, params string[] filePath) 
        {
            // Segments are joined with no separator: ("a/", "b.bin") gives "a/b.bin". No folder is
            // created here, so the folder must already exist.
            string tempPath = string.Empty;
            foreach(string v in filePath)
            {
                tempPath += v;
            }

            // An existing file is overwritten; a new one is created.
            FileStream aFileFile = new FileStream(tempPath, FileMode.Create);
            aFileFile.Write(data, 0, data.Length);
            aFileFile.Flush();
            aFileFile.Close();
        }


        /// <summary>
        /// 写入为Json字符串
        /// </summary>
        public static void WriteJson(object jsonDictionary, string fileName, string path = "")
        {
            // Any exception in serializing or writing is logged and swallowed, so the caller is
            // not told that the write failed.
            try
            {
                if (path == string.Empty)
                {
                    path = ConfigFileBasicPath;
                }

                // JsonUtility.ToJson writes the fields of the given object that Unity can
                // serialize.
                var T_JsonStr = JsonUtility.ToJson(jsonDictionary);
                Write(fileName, T_JsonStr, path);
            }
            catch (Exception ex)
            {
                Debug.LogError(ex);
            }
        }

        /// <summary>
        /// 读取Json文件
        /// </summary>
        public static T ReadJSON<T>(string fileName, string path = "")
        {
            if (path == string.Empty)
            {
                path = ConfigFileBasicPath;
            }

            // Reading goes through Read, so a missing file is created empty before the parse.
            string Str = Read(fileName, path);
            return JsonUtility.FromJson<T>(Str);
        }
    }
}
