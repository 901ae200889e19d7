/*
 * Plays battle features through the HUD the way a player does: movement, stances, the plane and
 * parachute, aiming, firing, reloading, switching weapons, attachments, dropping ammunition,
 * doors, grenades and energy drinks. Battle starts a server with a chosen takeoff delay, reaches
 * home, opens the pvp1 HUD, waits half a second and passes the HUD and the local player to the job
 * inside Boot.NoExceptions. Hold, Item, TakeRifle, OpenBag and BagItem turn touches, list lookups
 * and bag opening into single calls. Tests then check pose, position, animator flags, BattleInfo
 * counters and HUD texts. Positions and directions depend on the scene layout given in Battle's
 * summary.
 */
extern alias server;
using System;
using System.IO;
using System.Linq;
using FairyGUI;
using NBattle;
using NBattle.NEquipment;
using NFramework;
using UnityEngine;
using Xunit;
using UI_main = NUIExport.hudBattlePVP1.UI_main;

/// <summary>The battle's jobs, each from the lobby's pvp1 button on, through the HUD and the bag as a player uses them.</summary>
[Collection("Game")]
public class BattleActionTests
{
    /// <summary>
    /// Home, pvp1, the battle HUD open; then the job, with nothing thrown on the way. The plane takes off after
    /// startSeconds. The player stands at the origin facing north, a rifle and a compensator lie a step ahead, the
    /// rival stands 15 m ahead, a door 6 m to the west.
    /// </summary>
    static void Battle(string account, Action<UI_main, SceneObjectCharacter> job, int startSeconds = 60)
    {
        // The plane test passes 1, so takeoff falls inside its 10 second wait; every other test
        // uses the default of 60.
        using (var gameServer = new server::GameServer.Server("127.0.0.1", 0, 0) { BattleStartSeconds = startSeconds })
        {
            gameServer.Start();
            Boot.Home(gameServer, account);
            Boot.NoExceptions(() =>
            {
                UI_main hud = Boot.Battle();
                // Half a second passes before the job runs, so the HUD has settled when the first
                // touches arrive.
                Boot.Until(() => false, 0.5f);
                job(hud, SceneObjectManager.LocalPlayer);
            });
        }
    }

    /// <summary>A finger on a stick (or button), moved by dx, dy, held until done, then lifted.</summary>
    static void Hold(GObject target, float dx, float dy, Func<bool> done, float seconds = 3f)
    {
        // The touch must land on the target or the test fails. A done of () => true ends the wait
        // after a single check, so the drag lasts only briefly; Battle's tests use this for
        // looking around.
        Assert.True(Stage.inst.TouchBegin(target));
        Stage.inst.TouchMove(dx, dy);
        Assert.True(Boot.Until(done, seconds));
        Stage.inst.TouchEnd();
        // The 0.2 second pause lets the release take effect before the caller's next step.
        Boot.Until(() => false, 0.2f);
    }

    static T Item<T>(GList list, Func<T, bool> which) where T : GObject
    {
        // The wait result is ignored here. If no entry matches after 3 seconds, First throws on
        // the next line and fails the test there.
        Boot.Until(() => Enumerable.Range(0, list.numChildren).Select(list.GetChildAt).OfType<T>().Any(which), 3f);
        return Enumerable.Range(0, list.numChildren).Select(list.GetChildAt).OfType<T>().First(which);
    }

    /// <summary>A step north, then the rifle from the pick-up list into the hand (its red dot from the bag goes on).</summary>
    static void TakeRifle(UI_main hud, SceneObjectCharacter player)
    {
        // A drag of 60 pixels upward on the left stick moves the player north (+z) until z passes
        // 0.5, which brings the pick-up list to the items one step ahead.
        Hold(hud.m_leftJoystick, 0, -60, () => player.transform.position.z > 0.5f);
        Assert.True(Stage.inst.Click(Item<NUIInternal.UI_Pickup_items>(hud.m_pickupItems, i => i.m_templateID == 10301)));
        // The wait checks that the gun is in hand and that its sight exists, because the aim test
        // reads the sight type straight after.
        Assert.True(Boot.Until(() => player.m_CompEquip.IsGunOnHand && player.IKComp.getCurWeaponSighting() != null, 3f));
    }

    static UIfuncBag OpenBag(UI_main hud)
    {
        Assert.True(Stage.inst.Click(hud.m_backpackBtn));
        Assert.True(Boot.Until(() => Boot.Window<UIfuncBag>() != null && Boot.Window<UIfuncBag>().mainComp != null, 3f));
        Boot.Until(() => false, 0.2f);
        return Boot.Window<UIfuncBag>();
    }

    static NUIInternal.UI_bagitemsinfo BagItem(UIfuncBag bag, int template)
    {
        return Item<NUIInternal.UI_bagitemsinfo>(bag.mainComp.m_bagItems, b => b.m_itemData.TemplateID() == template);
    }

    [Fact]
    public void ThePlaneTakesOffThePlayerJumpsFallsOpensTheParachuteAndLands()
    {
        Battle("b1plane", (hud, player) =>
        {
            // State 1 of the parachute controller means the player is on the plane: the pose is
            // Plane and the character object is hidden.
            Assert.True(Boot.Until(() => hud.m_C_Parachute.selectedIndex == 1, 10f));
            Assert.Equal(NConfig.EPose.Plane, player.Pose);
            Assert.False(player.gameObject.activeSelf);

            Assert.True(Stage.inst.Click(hud.m_ParachuteBtn));
            // State 3 comes with the jump: the player is visible and falling between 150 and 300 m
            // up. A second click opens the parachute and switches to state 4 at once.
            Assert.True(Boot.Until(() => hud.m_C_Parachute.selectedIndex == 3, 5f));
            Assert.True(player.gameObject.activeSelf);
            Assert.InRange(player.transform.position.y, 150f, 300f);
            Assert.True(Stage.inst.Click(hud.m_ParachuteBtn));
            Assert.Equal(NConfig.EPose.FallParachuteOn, player.Pose);
            Assert.Equal(4, hud.m_C_Parachute.selectedIndex);

            // State 2 means landed: the height is about 0, the pose is Stand and the player is no
            // longer flying. The 60 second limit covers the whole descent.
            Assert.True(Boot.Until(() => hud.m_C_Parachute.selectedIndex == 2, 60f));
            Assert.InRange(player.transform.position.y, -0.01f, 0.01f);
            Assert.Equal(NConfig.EPose.Stand, player.Pose);
            Assert.False(UserInputManager.isFly());
        }, 1);
    }

    [Fact]
    public void ThePlayerLooksMovesAutoRunsCrouchesLiesStandsAndJumps()
    {
        Battle("b1move", (hud, player) =>
        {
            Hold(hud.m_rightJoystick, 100, 0, () => true);
            // A 100 pixel drag on the right stick turns the eyes by 20 degrees of yaw, checked to
            // one decimal place.
            Assert.Equal(20f, player.EyeEulerRotation.y, 1);
            Hold(hud.m_leftJoystick, 0, -60, () => player.transform.position.z > 2f);
            // Walking forward after that turn keeps the 20 degree heading, so x/z ≈ tan 20° ≈ 0.36
            // (checked as 0.4 to one decimal).
            Assert.Equal(Mathf.Tan(20f * Mathf.Deg2Rad), player.transform.position.x / player.transform.position.z, 1);

            Vector3 from = player.transform.position;
            // Auto-run is turned on by setting the toggle and calling onChanged directly, rather
            // than by a click.
            hud.m_autoRun.selected = true;
            hud.m_autoRun.onChanged.Call();
            Assert.True(Boot.Until(() => (player.transform.position - from).magnitude > 3f, 2f));
            Assert.True(Stage.inst.Click(hud.m_autoRun));
            Boot.Until(() => false, 0.2f);
            // The sample is taken 0.2 seconds after the click, and the player moves less than 0.05
            // m over the next 0.3 seconds, so the click stopped auto-run.
            from = player.transform.position;
            Boot.Until(() => false, 0.3f);
            Assert.InRange((player.transform.position - from).magnitude, 0f, 0.05f);

            Assert.True(Stage.inst.Click(hud.m_SquatBtn));
            // A stance holds at least 100 ms before the next.
            Boot.Until(() => false, 0.3f);
            Assert.True(player.M_Animationtype == AnimationType.Squat && player.CameraFollowTarget.localPosition.y < 1.2f);
            Assert.True(Stage.inst.Click(hud.m_LyingBtn));
            Boot.Until(() => false, 0.3f);
            // The camera follow target drops below 1.2 when crouching and below 0.6 when lying.
            Assert.True(player.Pose == NConfig.EPose.Lying && player.CameraFollowTarget.localPosition.y < 0.6f);
            // From lying, the first jump press only stands the player up. The second press starts
            // the jump.
            Assert.True(Stage.inst.Click(hud.m_jumpBtn));
            Boot.Until(() => false, 0.3f);
            Assert.Equal(NConfig.EPose.Stand, player.Pose);
            Assert.True(Stage.inst.Click(hud.m_jumpBtn));
            // The jump goes on through the animator's callbacks.
            Assert.Equal(NConfig.EPose.FallJump, player.Pose);
            Assert.True(player.animatorController.GetBool("StandToJump") || player.animatorController.GetBool("MoveToJump"));
        });
    }

    [Fact]
    public void TheAimButtonOpensAndClosesTheRedDotScope()
    {
        Battle("b1aim", (hud, player) =>
        {
            TakeRifle(hud, player);
            Assert.Equal(PartSighting.eSightType.Red, player.IKComp.getCurWeaponSightingType());
            float fieldOfView = player.IKComp.CurCamera.fieldOfView;
            Assert.True(Stage.inst.Click(hud.m_AimBtn));
            Assert.Equal("open", hud.m_C_openscope.selectedPage);
            Assert.True(Boot.Until(() => player.IKComp.MirrorState, 2f));
            // The scope narrows the field of view. Closing it must restore exactly the value read
            // before opening, at once.
            Assert.True(player.IKComp.CurCamera.fieldOfView < fieldOfView);
            Assert.True(Stage.inst.Click(hud.m_AimBtn));
            Assert.Equal("close", hud.m_C_openscope.selectedPage);
            Assert.Equal(fieldOfView, player.IKComp.CurCamera.fieldOfView);
        });
    }

    [Fact]
    public void ShotsKillTheRivalForTheKillFeedAndItsShotsShowWhereTheyCameFrom()
    {
        Battle("b1fire", (hud, player) =>
        {
            TakeRifle(hud, player);
            SceneObjectCharacter rival = SceneObjectManager.AllSceneCharacter.Values.First(c => c.RoleName == "Rival");
            // Up to the rival's chest, then fire.
            Hold(hud.m_rightJoystick, 0, -90, () => true);
            // Three players are alive before the kill and two after it.
            Assert.Equal("3", hud.m_aliveNum.text);
            Hold(hud.m_fireBtn2, 0, 0, () => rival.IsDead, 5f);
            // The death notice: a kill-feed line (the roles by their unique ids) and one alive fewer.
            Assert.True(Boot.Until(() => hud.m_aliveNum.text == "2"));
            Assert.Equal(player.Ident.ToULong() + " killed " + rival.Ident.ToULong() + " with Assault Rifle",
                ((NUIExport.hudBattlePVP1.UI_DeathMessage)hud.m_DeathMessageList.GetChildAt(0)).m_content.text);
            // The magazine holds 30 rounds, so 1 to 29 left means shots were fired and the
            // magazine is not empty. HP of 1 to 99 means the rival's shots hit the player.
            Assert.InRange(BattleInfo.CurWeaponBullet, 1, 29);
            Assert.Equal(1, BattleInfo.KillNum);
            Assert.Equal("1", hud.m_KDinfo.m_KILL.text);
            Assert.Equal("1 kills", hud.m_tipsInfo.m_killnum.text);
            Assert.InRange(BattleInfo.HP, 1, 99);
            // The rival's shots made the marker of its rifle point back at it.
            Assert.NotEmpty(InjuryIndication._Instance.GetComponentsInChildren<AutomaticRifileIndication>(true));
        });
    }

    [Fact]
    public void TheReloadButtonFillsTheMagazineFromTheBagAndTheSlotBarSwitchesWeapon()
    {
        Battle("b1reload", (hud, player) =>
        {
            TakeRifle(hud, player);
            // Fires until at most 25 rounds remain, then reloads from ammunition template 20401 in
            // the bag.
            Hold(hud.m_fireBtn2, 0, 0, () => BattleInfo.CurWeaponBullet <= 25);
            int rounds = BattleInfo.CurWeaponBullet;
            Assert.True(Stage.inst.Click(hud.m_bottomInfo.m_ReloadBtn));
            Assert.True(Boot.Until(() => BattleInfo.isReload, 2f));
            Assert.True(Boot.Until(() => !BattleInfo.isReload, 5f));
            Boot.Until(() => false, 0.2f);
            Assert.Equal(30, BattleInfo.CurWeaponBullet);
            // The bag loses only the shortfall: with 25 left, 5 are taken, leaving 55, and the
            // text reads "30/55".
            Assert.Equal(60 - (30 - rounds), BattleInfo.GetItemCount(20401));
            Assert.Equal("30/" + (60 - (30 - rounds)), hud.m_bottomInfo.m_weaponInfo.m_ammoNum.text);

            // The melee slot is selected by setting the toggle and calling onChanged. Slot index 3
            // and an empty hand follow.
            hud.m_WeaponInfo.m_Mellee.selected = true;
            hud.m_WeaponInfo.m_Mellee.onChanged.Call();
            Assert.True(Boot.Until(() => BattleInfo.CurWeaponIndex == NConst.EEquipPos.EQUIP_TYPE_COL_WEAPON, 3f));
            Assert.False(player.m_CompEquip.IsGunOnHand);
            Assert.Equal(3, hud.m_WeaponInfo.m_c_Index.selectedIndex);
            // The rifle is put away through the animator's callbacks.
            Assert.Equal(0, player.SwitchModel);
        });
    }

    [Fact]
    public void PickedUpAttachmentsGoOnTheRifleComeOffInTheBagAndACountOfRoundsIsDropped()
    {
        Battle("b1bag", (hud, player) =>
        {
            Hold(hud.m_leftJoystick, 0, -60, () => player.transform.position.z > 0.5f);
            Assert.True(Stage.inst.Click(Item<NUIInternal.UI_Pickup_items>(hud.m_pickupItems, i => i.m_templateID == 30101)));
            // The attachment 30101 is picked up before the rifle and waits in the bag. When the
            // rifle is taken, the rifle reports two parts.
            Assert.True(Boot.Until(() => BattleInfo.GetItemCount(30101) == 1, 3f));
            TakeRifle(hud, player);
            WeaponGun rifle = (WeaponGun)player.m_CompEquip.CurWeapon;
            Assert.True(Boot.Until(() => rifle.GetParts<WeaponGunPart>().Length == 2, 2f));

            UIfuncBag bag = OpenBag(hud);
            Assert.Equal("Fitted on Assault Rifle", BagItem(bag, 30101).m_equipState.text);
            Assert.Equal("Capacity 6/20", bag.mainComp.m_BagCapacity.text);
            Assert.True(Stage.inst.Click(BagItem(bag, 30101)));
            Assert.True(Stage.inst.Click(bag.mainComp.m_Tips.m_Btns.m_Btn1));
            Assert.True(Boot.Until(() => rifle.GetParts<WeaponGunPart>().Length == 1, 2f));
            // Taking the attachment off through the first tips button leaves the rifle with one
            // part, and the item's EquipIndex becomes -1.
            Assert.Equal(-1, BagItem(bag, 30101).m_itemData.EquipIndex());

            Assert.True(Stage.inst.Click(BagItem(bag, 20401)));
            Assert.True(Stage.inst.Click(bag.mainComp.m_Tips.m_btnDrop2));
            NUIExport.funcBag.UI_Dropitemsnumtips drop = bag.mainComp.m_DropAmmunition;
            drop.m_dropNum.text = "99";
            drop.m_dropNum.onChanged.Call();
            // Typing 99 is clamped to the 60 rounds held. The 20 typed next are dropped, leaving
            // 40 in the bag and a ground item of 20 rounds.
            Assert.Equal("60", drop.m_dropNum.text);
            drop.m_dropNum.text = "20";
            drop.m_dropNum.onChanged.Call();
            Assert.True(Stage.inst.Click(drop.m_confirmBtn));
            Assert.True(Boot.Until(() => BattleInfo.GetItemCount(20401) == 40, 3f));
            Assert.True(Boot.Until(() => BattleInfo.GetInteractiveItems().Values.Any(i => i.ItemTemplateID == 20401 && i.Number == 20), 2f));
            Assert.Equal("Nearby", ((NUIExport.funcBag.UI_pickupItemsTitle)bag.mainComp.m_pickupItems.GetChildAt(0)).m_title.text);
        });
    }

    [Fact]
    public void TheDoorButtonOpensAndClosesTheDoorAhead()
    {
        Battle("b1door", (hud, player) =>
        {
            SceneObjectDoor door = UnityEngine.Object.FindObjectOfType<SceneObjectDoor>();
            // A 450 pixel drag to the left turns the player toward the door to the west. A short
            // walk then brings up the door button, as state 1 of m_C_opendoor.
            Hold(hud.m_rightJoystick, -450, 0, () => true);
            Hold(hud.m_leftJoystick, 0, -30, () => hud.m_C_opendoor.selectedIndex == 1, 5f);
            Assert.True(Stage.inst.Click(hud.m_opendoor));
            // Each click switches both the door state the manager tracks and the animator's Open
            // flag, at once.
            Assert.Equal(SceneObjectDoor.DoorState.Open, SceneObjectManager.Inst.GetDoorState(door.DoorId));
            Assert.True(door.GetComponent<Animator>().GetBool("Open"));
            Assert.True(Stage.inst.Click(hud.m_opendoor));
            Assert.Equal(SceneObjectDoor.DoorState.Close, SceneObjectManager.Inst.GetDoorState(door.DoorId));
            Assert.False(door.GetComponent<Animator>().GetBool("Open"));
        });
    }

    [Fact]
    public void AGrenadeFromTheBagIsPulledThrownAndExplodesHurtingThePlayerBesideIt()
    {
        Battle("b1grenade", (hud, player) =>
        {
            // None of this medical item in the bag: the quick bar says so.
            Assert.True(Stage.inst.Click(hud.m_PropsBar.m_icon4));
            Assert.Equal("You have no medical items left.", hud.m_tipsInfo.m_tipsInfoLocal.text);
            UIfuncBag bag = OpenBag(hud);
            Assert.True(Stage.inst.Click(BagItem(bag, 70101)));
            Assert.True(Stage.inst.Click(bag.mainComp.m_Tips.m_Btns.m_Btn1));
            Assert.True(Boot.Until(() => player.m_CompThrowable.CurThrowable != null, 3f));
            Assert.Equal(1, hud.m_C_Throwable.selectedIndex);
            Assert.True(Stage.inst.Click(bag.mainComp.m_closeBtn));

            Assert.True(Stage.inst.TouchBegin(hud.m_ThrowableBtn));
            // The grenade leaves the bag count as soon as the pin is pulled, while the finger is
            // still down.
            Assert.True(Boot.Until(() => player.m_CompThrowable.ThrowableState == BattleRoleCompThrowable.eThrowableState.Pull, 3f));
            Assert.Equal(0, BattleInfo.GetItemCount(70101));
            Stage.inst.TouchEnd();
            // The throw leaves the hand at the animator's key frame; the fuse burns on.
            Assert.Equal(BattleRoleCompThrowable.eThrowableState.Cast, player.m_CompThrowable.ThrowableState);
            // The explosion beside the player leaves HP at 70. Then icon 0 reports that no
            // grenades are left.
            Assert.True(Boot.Until(() => BattleInfo.HP == 70, 8f));
            Assert.True(Stage.inst.Click(hud.m_PropsBar.m_icon0));
            Assert.Equal("You have no grenades left.", hud.m_tipsInfo.m_tipsInfoLocal.text);
        });
    }

    [Fact]
    public void AnEnergyDrinkFromTheBagIsDrunkAndStartsTheRecoveryTime()
    {
        Battle("b1drink", (hud, player) =>
        {
            UIfuncBag bag = OpenBag(hud);
            Assert.True(Stage.inst.Click(BagItem(bag, 60201)));
            Assert.True(Stage.inst.Click(bag.mainComp.m_Tips.m_Btns.m_Btn1));
            // Using drink 60201 sets its template as the recovery item, shows the timer and sets
            // the animator's UseEnergyDrink flag. The template returns to 0 once the drink is
            // finished.
            Assert.True(Boot.Until(() => BattleInfo.RecoveryitemtemplateID == 60201, 3f));
            Assert.True(hud.m_timer.visible);
            Assert.True(player.animatorController.GetBool("UseEnergyDrink"));
            Assert.True(Stage.inst.Click(bag.mainComp.m_closeBtn));
            Assert.True(Boot.Until(() => BattleInfo.RecoveryitemtemplateID == 0, 8f));
            Boot.Until(() => false, 0.2f);
            Assert.Equal(0, BattleInfo.GetItemCount(60201));
            Assert.True(hud.m_bottomInfo.m_recoveryTime.visible);
            // After drinking, the bag holds none of the drink, and the recovery time shown counts
            // from 1 to 60 seconds.
            Assert.InRange(BattleInfo.RecoveryTime, 1f, 60f);
        });
    }
}
