/*
 * Checks that starting the game fills the static config tables and the channel settings. It clears
 * the language and item tables first, so a table left over from an earlier test in the collection
 * cannot satisfy the asserts.
 */
using NConfig;
using NFramework;
using Xunit;

[Collection("Game")]
public class ConfigTests
{
    [Fact]
    public void StartLoadsTablesAndChannel()
    {
        LanguageReader.Language = null;
        ItemReader.Item = null;
        Boot.Start();
        Assert.NotNull(LanguageReader.Language);
        // The language table must be present as soon as Start returns, but the item table is
        // awaited with Until, so it may fill on a later frame.
        Assert.True(Boot.Until(() => ItemReader.Item != null));

        Assert.Equal("127.0.0.1", ChannelManager.ServerHost);
        Assert.Equal(7010, ChannelManager.ServerPort);
        Assert.Equal("Welcome back, {0}!", Helper.Language("Welcome_back"));
        Assert.Equal("Kills 3", Helper.Language("killNum", 3));
        Assert.NotEmpty(LanguageReader.NickNameA);
        Assert.Equal(EItemType.GunWeapon, ItemReader.ItemTemplate[10304].ItemType);
        Assert.Equal(30, ItemReader.GunWeapon[10304].Attrs[EAttr.Clip]);
        Assert.True(Helper.ItemCanSuperposition(60101));
        Assert.False(Helper.ItemCanSuperposition(10304));
        Assert.Equal(ConfigReader.AssetID.StepAudio, HitEffectReader.Hit["Earth"].Step);
        Assert.NotEqual(0, PlaneReader.Const.FlyPhase1MaxAccAngle);
        Assert.Equal("Prefabs/Scene/1004", AssetReader.Assets[ConfigReader.AssetID.Bullet].BattleDefault);
    }
}
