extern alias server;
using System;
using FairyGUI;
using NBattle;
using NFramework;
using NUIExport.basic;
using UnityEngine;
using Xunit;
using UI_main = NUIExport.hudBattlePVP1.UI_main;

/// <summary>The tutorials: the new player's steps from the first-run choice to the save, and the veteran's hints.</summary>
[Collection("Game")]
public class TutorialTests
{
    static string Step()
    {
        return TeachManager.GetTeachStep(TeachPlayerType.NewPlayerTeach, TeachStep.NewPlayerTeachStepOne).CurChildTeach.T_ChildTeachName;
    }

    /// <summary>
    /// True once the tips panel tells the step's success ("...成功..."). Veteran hints may take the panel on the way
    /// (new players get them too); the step's answer takes it back.
    /// </summary>
    static Func<bool> Answered(UI_Teacher_tips tips)
    {
        return () => tips.visible && tips.m_testShow.text.Contains("成功");
    }

    /// <summary>Continue on the tips panel, then wait for the next step's own prompt.</summary>
    static void Next(UI_Teacher_tips tips, string step)
    {
        string shown = tips.m_testShow.text;
        Assert.True(Stage.inst.Click(tips.m_teach_continue));
        Assert.True(Boot.Until(() => Step() == step && tips.visible && tips.m_testShow.text != shown, 5f));
    }

    static void Hold(GObject target, float dx, float dy, Func<bool> done)
    {
        Assert.True(Stage.inst.TouchBegin(target));
        Stage.inst.TouchMove(dx, dy);
        Assert.True(Boot.Until(done, 10f));
        Stage.inst.TouchEnd();
        Boot.Until(() => false, 0.2f);
    }

    /// <summary>A click that the step answers on the tips panel.</summary>
    static void Answer(UI_Teacher_tips tips, GObject target)
    {
        Assert.True(Stage.inst.Click(target));
        Assert.True(Boot.Until(Answered(tips), 5f));
    }

    /// <summary>The item the step asked the server for, from the pick-up list.</summary>
    static void PickUp(UI_main hud, UI_Teacher_tips tips, int template)
    {
        NUIInternal.UI_Pickup_items item = null;
        Assert.True(Boot.Until(() => (item = Array.Find(hud.m_pickupItems.GetChildren(), i => ((NUIInternal.UI_Pickup_items)i).m_templateID == template)
            as NUIInternal.UI_Pickup_items) != null));
        Answer(tips, item);
    }

    [Fact]
    public void TheNewPlayerIsLedThroughEveryStepToTheEndAndIsSavedAsAVeteran()
    {
        // The plane waits long enough for the whole tutorial (README: --takeoff 600).
        using (var gameServer = new server::GameServer.Server("127.0.0.1", 0, 0) { BattleStartSeconds = 600 })
        {
            gameServer.Start();
            Boot.Home(gameServer, "teach33", true);
            Boot.NoExceptions(() =>
            {
                UI_main hud = Boot.Battle();
                Assert.Equal(TeachPlayerType.NewPlayerTeach, TeachManager.CurTeachPlayerType);
                UI_Teacher_tips tips = (UI_Teacher_tips)hud.m_map_teachO;
                var player = SceneObjectManager.LocalPlayer;
                // The player lands on the ground while the welcome shows.
                Assert.True(Boot.Until(() => tips.visible && Step() == "StartTeach" && player.transform.position.y < 0.01f));

                Next(tips, "PlayerMove");
                Hold(hud.m_leftJoystick, 0, -60, Answered(tips));
                Assert.InRange(player.transform.position.z, 9.5f, 10.5f);
                Next(tips, "PlayerRotation");
                Hold(hud.m_rightJoystick, 400, 0, Answered(tips));
                // The tutorial asks the server for the gun, then the rounds; each lands ahead and is picked up.
                Next(tips, "TakeGun");
                PickUp(hud, tips, 10304);
                Next(tips, "TakeBullet");
                PickUp(hud, tips, 20401);
                // The dummy stands 5 m north: back that way, a little left and up, and 15 hits.
                Next(tips, "RightHandShoot");
                Hold(hud.m_rightJoystick, -400, 0, () => true);
                Hold(hud.m_rightJoystick, -25, -35, () => true);
                Hold(hud.m_fireBtn2, 0, 0, Answered(tips));
                Next(tips, "Reloadinvoice");
                Answer(tips, hud.m_bottomInfo.m_ReloadBtn);
                Next(tips, "TakeTelescope");
                PickUp(hud, tips, 30304);
                Next(tips, "CheckBag");
                Answer(tips, hud.m_backpackBtn);
                Next(tips, "CloseBag");
                Answer(tips, Boot.Window<UIfuncBag>().mainComp.m_closeBtn);
                Next(tips, "TelescopeOpen");
                Answer(tips, hud.m_AimBtn);
                Next(tips, "LeftHandShoot");
                Hold(hud.m_fireBtn3, 0, 0, Answered(tips));
                Next(tips, "EndTeach");
                Assert.True(Stage.inst.Click(tips.m_teach_continue));
                Assert.True(Boot.Until(() => !tips.visible && TeachManager.CurTeachPlayerType == TeachPlayerType.OldPlayerTeach, 5f));
            });
            // The save: a veteran now, the new player's tutorial gone from it as done.
            var saved = SelleRia.FileTool.ReadJSON<TeachManager.TeachInfoItem>("TeachInfoData.sav");
            Assert.Equal(TeachPlayerType.OldPlayerTeach, saved.GetTeachType());
            Assert.Equal(new[] { TeachPlayerType.OldPlayerTeach }, saved.teachInfo.ConvertAll(i => i.GetTeachStep()));
        }
    }

    [Fact]
    public void TheVeteranGetsTheMapHintOnTheFirstRingAfterTakeOffThenTheJumpHintThatEndsWithTheJump()
    {
        using (var gameServer = new server::GameServer.Server("127.0.0.1", 0, 0) { BattleStartSeconds = 1 })
        {
            gameServer.Start();
            Boot.Home(gameServer, "teach34");
            Boot.NoExceptions(() =>
            {
                UI_main hud = Boot.Battle();
                UI_Teacher_tips tips = (UI_Teacher_tips)hud.m_map_teachO;
                TeachStepBase map = TeachManager.GetTeachStep(TeachPlayerType.OldPlayerTeach, TeachStep.SmallMap);
                Assert.True(Boot.Until(() => TeachManager.ThisTeachingIsPlaying(map) && tips.visible, 10f));
                // The plane has taken off (the jump button is up) when the first ring comes.
                Assert.Equal(1, hud.m_C_Parachute.selectedIndex);
                Assert.Equal("TeachTips_oldTeach_1001", tips.m_testShow.text);
                Assert.True(hud.m_map_tishi.visible);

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
