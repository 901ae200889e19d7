// Stands in for Unity's UnityEngine.Social and UnityEngine.SocialPlatforms: by default the local user is not signed in; a sign-in plug-in replaces Social.Active.
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
    public interface IUserProfile
    {
        string userName { get; }
        string id { get; }
    }

    /// <summary>
    /// Unity's ILocalUser also has Authenticate, friends and underage; this one has none, so
    /// nothing in this stub can sign the default user in.
    /// </summary>
    public interface ILocalUser : IUserProfile
    {
        bool authenticated { get; }
    }

    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }
    }

    class LocalUser : ILocalUser
    {
        public string userName { get { return ""; } }
        public string id { get { return "0"; } }
        public bool authenticated { get { return false; } }
    }

    class Local : ISocialPlatform
    {
        readonly ILocalUser m_User = new LocalUser();

        public ILocalUser localUser { get { return m_User; } }
    }
}

namespace UnityEngine
{
    public static class Social
    {
        static ISocialPlatform s_Active;

        public static ISocialPlatform Active
        {
            get { return s_Active ?? (s_Active = new Local()); }
            set { s_Active = value; }
        }

        public static ILocalUser localUser { get { return Active.localUser; } }
    }
}
