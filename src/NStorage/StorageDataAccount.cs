/*
 * Keeps the account's login details in AccountData.sav through FileTool. Load copies the fields
 * from a freshly read object into this one, so references held by callers stay valid; when the
 * file is missing or reads as null, the fields keep their current values. Reset blanks every
 * stored field and deletes the file.
 */
using System;
using System.IO;
using SelleRia;

namespace NStorage
{
    /// <summary>
    /// The login account and the last account that got a token, kept as JSON in FileTool's data
    /// folder. Logined is not stored.
    /// </summary>
    [Serializable]
    public class StorageDataAccount : IStorageData
    {
        private const string FileName = "AccountData.sav";

        public string UserName;
        public string LoginAccount;
        public string LoginToken;
        public string LastLoginAccount;
        public string LastLoginToken;
        /// <summary>
        /// NonSerialized keeps Logined out of the JSON, so it starts false on each run and Load
        /// never copies it.
        /// </summary>
        [NonSerialized]
        public bool Logined;

        public bool IsStoraged()
        {
            return File.Exists(FileTool.ConfigFileBasicPath + FileName);
        }

        public void Load()
        {
            var saved = IsStoraged() ? FileTool.ReadJSON<StorageDataAccount>(FileName) : null;
            if (saved != null)
            {
                UserName = saved.UserName;
                LoginAccount = saved.LoginAccount;
                LoginToken = saved.LoginToken;
                LastLoginAccount = saved.LastLoginAccount;
                LastLoginToken = saved.LastLoginToken;
            }
        }

        public void Save()
        {
            FileTool.WriteJson(this, FileName);
        }

        public void Reset()
        {
            UserName = LoginAccount = LoginToken = LastLoginAccount = LastLoginToken = string.Empty;
            FileTool.DelFile(FileName);
        }
    }
}
