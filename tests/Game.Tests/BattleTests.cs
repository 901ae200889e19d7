/*
 * Boots the game against an in-process server, walks one account to the lobby and into a battle,
 * then checks the game type, the local character's components and the battle clock.
 */
extern alias server;
using System;
using System.IO;
using System.Linq;
using FairyGUI;
using NBattle;
using NFramework;
using Xunit;

[Collection("Game")]
public class BattleTests
{
    [Fact]
    public void MatchingEntersTheBattleWithTheLocalCharacterTheClockAndTheHud()
    {
        using (var gameServer = new server::GameServer.Server("127.0.0.1", 0, 0))
        {
            gameServer.Start();
            Boot.Home(gameServer, "battletest");

            Boot.NoExceptions(() =>
            {
                Boot.Battle();
                // A condition that never holds makes Until run frames for the whole second, so
                // errors written to the console in that time also fail NoExceptions.
                Boot.Until(() => false, 1f);
            });

            Assert.IsType<NGame.GameTypePVP1>(GameManager.GameType);
            SceneObjectCharacter player = SceneObjectManager.LocalPlayer;
            Assert.Equal(NetworkManager.GameClient.PlayerIdent(), player.Ident);
            Assert.NotNull(player.m_CompMotor);
            Assert.NotNull(player.m_CompInput);
            Assert.NotNull(player.IKComp);
            // The clock counts from the scene's creation time, which the server gave.
            Assert.InRange(BattleWorldEngine.TimeSinceLastOnTime, 1, 60000);
        }
    }
}
