extern alias server;
using FairyGUI;
using NBattle;
using NFramework;
using NUIExport.basic;
using Xunit;
using UI_main = NUIExport.hudBattlePVP1.UI_main;

/// <summary>The tutorials: the new player's steps from the first-run choice into the battle, and the veteran's hints.</summary>
[Collection("Game")]
public class TutorialTests
{
    static UI_main Battle(server::GameServer.Server gameServer, string account, bool newPlayer)
    {
        Boot.Home(gameServer, account, newPlayer);
        return Boot.Battle();
    }

    static string Step()
    {
        return TeachManager.GetTeachStep(TeachPlayerType.NewPlayerTeach, TeachStep.NewPlayerTeachStepOne).CurChildTeach.T_ChildTeachName;
    }

    /// <summary>Continue on the tips panel, then wait for the next step's own prompt.</summary>
    static void Next(UI_Teacher_tips tips, string step)
    {
        string shown = tips.m_testShow.text;
        Assert.True(Stage.inst.Click(tips.m_teach_continue));
        Assert.True(Boot.Until(() => Step() == step && tips.visible && tips.m_testShow.text != shown, 5f));
    }

    static void Hold(GObject target, float dx, float dy, System.Func<bool> done)
    {
        Assert.True(Stage.inst.TouchBegin(target));
        Stage.inst.TouchMove(dx, dy);
        Assert.True(Boot.Until(done, 5f));
        Stage.inst.TouchEnd();
    }

    [Fact]
    public void TheNewPlayerChoosesTheTutorialAndIsLedThroughItsStepsInBattle()
    {
        using (var gameServer = new server::GameServer.Server("127.0.0.1", 0, 0))
        {
            gameServer.Start();
            UI_main hud = Battle(gameServer, "teach33", true);
            Assert.Equal(TeachPlayerType.NewPlayerTeach, TeachManager.CurTeachPlayerType);
            UI_Teacher_tips tips = (UI_Teacher_tips)hud.m_map_teachO;
            var player = SceneObjectManager.LocalPlayer;
            // The player lands on the ground while the welcome shows.
            Assert.True(Boot.Until(() => tips.visible && Step() == "StartTeach" && player.transform.position.y < 0.01f));

            Next(tips, "PlayerMove");
            UnityEngine.Vector3 target = player.transform.position + new UnityEngine.Vector3(0, 0, 10);
            Hold(hud.m_leftJoystick, 0, -60, () => UnityEngine.Vector3.Distance(target, player.transform.position) < 0.3f);
            Boot.Until(() => false, 0.2f);
            Next(tips, "PlayerRotation");
            Hold(hud.m_rightJoystick, 400, 0, () => true);
            Boot.Until(() => false, 0.2f);
            Next(tips, "TakeGun");
            // The tutorial asks the server for the gun, which lands beside the player; picking it up moves on.
            Assert.True(Boot.Until(() => hud.m_pickupItems.numChildren > 0));
            Assert.True(Stage.inst.Click(hud.m_pickupItems.GetChildAt(0)));
            Next(tips, "TakeBullet");
        }
    }

    [Fact]
    public void TheVeteranGetsTheJumpHintWhenThePlaneTakesOffAndItEndsWithTheJump()
    {
        using (var gameServer = new server::GameServer.Server("127.0.0.1", 0, 0) { BattleStartSeconds = 1 })
        {
            gameServer.Start();
            UI_main hud = Battle(gameServer, "teach34", false);
            Boot.NoExceptions(() =>
            {
                UI_Teacher_tips tips = (UI_Teacher_tips)hud.m_map_teachO;
                TeachStepBase jump = TeachManager.GetTeachStep(TeachPlayerType.OldPlayerTeach, TeachStep.SkyDiviing);
                Assert.True(Boot.Until(() => TeachManager.ThisTeachingIsPlaying(jump) && tips.visible, 10f));
                Assert.True(hud.m_openclimb_tishi.visible);

                Assert.True(Stage.inst.Click(hud.m_ParachuteBtn));
                Assert.True(Boot.Until(() => !tips.visible, 3f));
                Assert.False(TeachManager.ThisTeachingIsPlaying(jump));
                Assert.True(TeachManager.CheckOneTeachIsComplete(TeachPlayerType.OldPlayerTeach, TeachStep.SkyDiviing));
            });
        }
    }
}
