// Stands in for Google Play Games' GooglePlayGames.BasicApi.PlayGamesClientConfiguration and its Builder.
namespace GooglePlayGames.BasicApi
{
    public struct PlayGamesClientConfiguration
    {
        internal bool requestIdToken;

        public class Builder
        {
            private PlayGamesClientConfiguration m_Config;

            public Builder RequestIdToken()
            {
                m_Config.requestIdToken = true;
                return this;
            }

            public Builder RequestServerAuthCode(bool forceRefresh)
            {
                return this;
            }

            public PlayGamesClientConfiguration Build()
            {
                return m_Config;
            }
        }
    }
}
