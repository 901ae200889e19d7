/*
 * Starts the game and checks that it reaches the login window. The root object must hold the
 * managers as its first ten children in a fixed order and carry a CheckUpdate component.
 */
using NFramework;
using UnityEngine;
using Xunit;

[Collection("Game")]
public class StartTests
{
    [Fact]
    public void StartCreatesTheManagersAndOpensTheLoginScreen()
    {
        GameObject app = Boot.Start();

        Assert.True(Boot.Until(() => UIManager.GetWindowName(false) == "UIHudLogin"));
        string[] order = { "UIManager", "ChannelManager", "AssetManager", "CacheManager", "AudioManager", "NetworkManager",
            "LoginManager", "TeachManager", "YMTalkManager", "GameManager" };
        for (int i = 0; i < order.Length; ++i)
        {
            Assert.Equal("NFramework." + order[i], app.transform.GetChild(i).name);
        }
        Assert.NotNull(app.GetComponent<CheckUpdate>());
    }
}
