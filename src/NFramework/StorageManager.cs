using NStorage;

namespace NFramework
{
    /// <summary>
    /// The stored data the game keeps between runs. The account is loaded on first use.
    /// </summary>
    public static class StorageManager
    {
        private static StorageDataAccount s_Account;
        public static StorageDataAccount Account
        {
            get
            {
                if (s_Account == null)
                {
                    s_Account = new StorageDataAccount();
                    s_Account.Load();
                }
                return s_Account;
            }
        }
    }
}
