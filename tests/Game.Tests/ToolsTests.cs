/*
 * Tests of the game's tools and helper scripts, run one at a time. Most start a local game server,
 * reach the lobby or a battle through Boot, then drive the UI with stage touches and real-time
 * frames from Boot.Until, and check scene objects, settings and private fields read by reflection.
 * The others need only Boot.Start, or no server at all, and call helpers, editor components and
 * generated readers directly. Boot.NoExceptions or a captured Console.Error checks that nothing
 * was logged as thrown while frames ran.
 */
extern alias server;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using DG.Tweening;
using FairyGUI;
using Google.Protobuf;
using NBattle;
using NConfig;
using NEditorHelper;
using NFramework;
using NHelper;
using SelleRia;
using UnityEngine;
using UnityEngine.PostProcessing;
using NUIExport.hudBattlePVP1;
using Xunit;

/// <summary>
/// The shared "Game" collection turns off parallel runs, because Boot.Start resets process-wide
/// state (the engine host, GRoot's children and TeachManager's static fields) that two tests at
/// once would fight over.
/// </summary>
[Collection("Game")]
public class ToolsTests
{
    /// <summary>
    /// Reads a non-public instance field by name. GetField searches only fields declared on the
    /// runtime type, so a private field of a base class is not found; GetField then returns null
    /// and the GetValue call fails.
    /// </summary>
    static object Private(object target, string field)
    {
        return target.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
    }

    [Fact]
    public void AGrassCellOverTheInstanceLimitIsSplitIntoQuarters()
    {
        // The 1100 points cover x from -35 to 14 and z from -35 to 7, in rows 2 apart, and the
        // assertions below expect them all in one cell.
        var data = new GrassData { rawData = new List<TR>() };
        for (int i = 0; i < 1100; ++i)
        {
            data.rawData.Add(new TR { t = new Vector3(-35 + i % 50, 0, -35 + i / 50 * 2), r = Quaternion.identity });
        }
        // A single point far off at z 200 gives a second cell that stays whole, for five groups in
        // all.
        data.rawData.Add(new TR { t = new Vector3(0, 0, 200), r = Quaternion.identity });

        // The full cell goes in four under the 1023 limit of one instanced draw; the other cell stays whole.
        Assert.Equal(5, data.Groups.Count);
        // Each group holds at least one matrix and no more than 1022.
        Assert.All(data.Groups, g => Assert.InRange(g.Matrix.Length, 1, 1022));
    }

    [Fact]
    public void TheBattleSceneHoldsFogWaterGrassAndPlantsAndOneListener()
    {
        // Boot.Enter reads the ports to connect to from TcpPort and HttpPort, not from these
        // arguments.
        using (var gameServer = new server::GameServer.Server("127.0.0.1", 0, 0) { BattleStartSeconds = 6 })
        {
            gameServer.Start();
            Boot.Home(gameServer, "toolsscene");
            // Counts only enabled listeners, so an extra listener that was disabled does not fail
            // the check.
            Func<int> listeners = () => UnityEngine.Object.FindObjectsOfType<AudioListener>().Count(l => l.enabled);
            Assert.Equal(1, listeners());
            Boot.NoExceptions(() =>
            {
                UI_main hud = Boot.Battle();
                SceneObjectCharacter player = SceneObjectManager.LocalPlayer;
                Assert.Equal(1, listeners());
                // A condition that is never true makes Until run frames for the full half second,
                // as a plain wait.
                Boot.Until(() => false, 0.5f);

                // The grass: of its two cells the near one is drawn, the far one not; the instance file's group; the brushed plants.
                GrassRenderer grass = UnityEngine.Object.FindObjectOfType<GrassRenderer>();
                Assert.Equal(2, grass.data.Groups.Count);
                // Of the two grass cells, only the near one is in the drawn set.
                Assert.Equal(1, Private(grass, "currentGroups"));
                Assert.Equal(3, Assert.Single((List<InstGroup>)Private(UnityEngine.Object.FindObjectOfType<GPUInstancedManager>(), "mInstGroups")).Tfs.Count);
                Assert.Equal(3, UnityEngine.Object.FindObjectOfType<BrushPlant>().GetComponentsInChildren<Rigidbody>().Length);

                // A walk east into the pond: the step effect where the line from the feet up crosses its surface.
                Func<SpecialEffect> ripple = () => UnityEngine.Object.FindObjectsOfType<SpecialEffect>().FirstOrDefault(e => e.name == "3007(Clone)" && e.gameObject.activeInHierarchy);
                // A touch on the left joystick moved 40 pixels to the right walks the player east
                // until the step effect shows.
                Assert.True(Stage.inst.TouchBegin(hud.m_leftJoystick));
                Stage.inst.TouchMove(40, 0);
                Assert.True(Boot.Until(() => ripple() != null, 3f));
                Stage.inst.TouchEnd();
                // The effect's height, 0.45 to three places, is where the line up from the feet
                // crosses the pond surface.
                Assert.Equal(0.45f, ripple().transform.position.y, 3);

                // The fog of the greatest height on the plane, closing in as the player falls, the ground's on landing.
                Assert.True(Boot.Until(() => hud.m_C_Parachute.selectedIndex == 1, 10f));
                // Index 1 is the state with the jump button up, still on the plane, where the fog
                // reaches 1500.
                Assert.Equal(1500f, RenderSettings.fogEndDistance);
                Assert.True(Stage.inst.Click(hud.m_ParachuteBtn));
                Assert.True(Boot.Until(() => player.transform.position.y < 200f, 10f));
                // Below 200 in height during the fall, the fog end lies strictly between the
                // plane's 1500 and the ground's 300.
                Assert.InRange(RenderSettings.fogEndDistance, 400f, 1400f);
                Assert.True(Boot.Until(() => hud.m_C_Parachute.selectedIndex == 2, 30f));
                Assert.Equal(300f, RenderSettings.fogEndDistance);
                // On landing (index 2) the fog holds at 300 and the player's FogControl is
                // switched off.
                Assert.False(player.GetComponent<FogControl>().enabled);
            });
        }
    }

    /// <summary>
    /// Reaches a running battle and then gives it one more second of frames before the test goes
    /// on.
    /// </summary>
    static void Battle(server::GameServer.Server gameServer, string account)
    {
        Boot.Home(gameServer, account);
        Boot.Battle();
        Boot.Until(() => false, 1f);
    }

    [Fact]
    public void SettingsDebugPanelSetsTheGraphicsQuality()
    {
        using (var gameServer = new server::GameServer.Server("127.0.0.1", 0, 0))
        {
            gameServer.Start();
            Boot.Home(gameServer, "toolsgfx");
            // What the lobby scene holds: the sun with its flare, a terrain, the camera's post-processing.
            LensFlare flare = UnityEngine.Object.FindObjectOfType<LensFlare>();
            Terrain terrain = UnityEngine.Object.FindObjectOfType<Terrain>();
            PostProcessingProfile profile = Camera.main.GetComponent<PostProcessingBehaviour>().profile;
            // Shadows are forced on first so that the shadow switch has a known state to turn off.
            QualitySettings.shadows = ShadowQuality.All;

            Boot.NoExceptions(() =>
            {
                Assert.True(Stage.inst.Click(Boot.Window<UIhudHomematching>().mainComp.m_Setup));
                Assert.True(Boot.Until(() => Boot.Window<UISetup>() != null));
                GComponent debug = Boot.Window<UISetup>().mainComp.m_Debug;
                // Finds a debug row by the text of its "title" child; First throws if no row
                // carries that label, which fails the test.
                Func<string, GComponent> row = label => debug.GetChildren().OfType<GComponent>().First(c => c.GetChild("title")?.text == label);
                // The six rows map in order to the assertions after the block: shadows, the flare,
                // bloom, anti-aliasing, grass view distance and grass density.
                Assert.True(Stage.inst.Click(row("阴影").GetChild("switch")));
                Assert.True(Stage.inst.Click(row("光晕").GetChild("switch")));
                Assert.True(Stage.inst.Click(row("Bloom").GetChild("switch")));
                Assert.True(Stage.inst.Click(row("抗锯齿（FXAA）").GetChild("switch")));
                Assert.True(Stage.inst.Click(row("草视距").GetChild("addBtn")));
                Assert.True(Stage.inst.Click(row("草密度").GetChild("subBtn")));
            });

            Assert.Equal(ShadowQuality.Disable, QualitySettings.shadows);
            Assert.False(flare.enabled);
            Assert.True(profile.bloom.enabled);
            Assert.True(profile.antialiasing.enabled);
            Assert.Equal(85f, terrain.detailObjectDistance);
            Assert.Equal(0.99f, terrain.detailObjectDensity, 3);
        }
    }

    [Fact]
    public void TheCameraGreysAndRisesOnDeath()
    {
        using (var gameServer = new server::GameServer.Server("127.0.0.1", 0, 0))
        {
            gameServer.Start();
            Battle(gameServer, "toolsgray");
            SceneObjectCharacter player = SceneObjectManager.LocalPlayer;

            // CameraGray is added by hand to the main camera and told of a death at the player's
            // position.
            var gray = Camera.main.gameObject.AddComponent<CameraGray>();
            gray.OnDie(player.transform.position, Vector3.forward);
            Boot.Until(() => false, 2f);
            Assert.False(Camera.main.GetComponent<NCamera.BattleMainCamera>().enabled);
            // Two seconds after the death, the battle camera script is off and the camera sits 9
            // to 10 units above the player.
            Assert.InRange(Camera.main.transform.position.y - player.transform.position.y, 9f, 10f);
        }
    }

    [Fact]
    public void EffectsTurnWithTheCameraAndGoAfterTheirTime()
    {
        // Needs no server: the login window only shows that the start has finished and the main
        // camera is in place.
        Boot.Start();
        Assert.True(Boot.Until(() => Boot.Window<UIHudLogin>() != null));
        var board = new GameObject("Board").AddComponent<CameraFacingBillboard>();
        // The board starts at 30 degrees and the camera at 90; the expected 120 below is their
        // sum.
        board.transform.rotation = Quaternion.Euler(0, 30, 0);
        var fx = new GameObject("Fx").AddComponent<WFX_Demo_DeleteAfterDelay>();
        fx.delay = 0.5f;
        var hole = new GameObject("Hole");
        hole.AddComponent<LlockhamIndustries.Decals.ProjectionRenderer>();
        hole.AddComponent<BulletHoleItem>();
        Camera.main.transform.rotation = Quaternion.Euler(0, 90, 0);
        // Console.Error is captured by hand rather than through Boot.NoExceptions, because the
        // check below wants an empty log, not just one free of "Exception".
        float start = Time.time;
        StringWriter log = new StringWriter();
        TextWriter console = Console.Error;
        Console.SetError(log);
        Boot.Until(() => Time.time - start >= 1f);
        Console.SetError(console);

        Assert.Equal(120f, board.transform.eulerAngles.y, 3);
        // The effect had a 0.5 s delay, so within the second it is destroyed; Unity's == on a
        // destroyed object compares equal to null.
        Assert.True(fx == null);
        // The decal is scaled to 0.05 by 0.05 within the first second.
        Assert.Equal(new Vector3(0.05f, 0.05f, 1f), hole.transform.localScale);
        Assert.Equal("", log.ToString());
        Assert.True(hole != null);
        Assert.True(Boot.Until(() => hole == null));
        // The bullet hole goes on its own about five seconds after the start, within a tenth of a
        // second either way.
        Assert.InRange(Time.time - start, 4.9f, 5.1f);
    }

    [Fact]
    public void TheListenerFollowsThePlayerAndShotsAndHitsShowTheirDirection()
    {
        using (var gameServer = new server::GameServer.Server("127.0.0.1", 0, 0))
        {
            gameServer.Start();
            Battle(gameServer, "toolsaudio");
            SceneObjectCharacter player = SceneObjectManager.LocalPlayer;
            // The rival is the first other character holding a gun; First throws if there is none.
            SceneObjectCharacter rival = SceneObjectManager.AllSceneCharacter.Values.First(c => c != player && c.IsGunOnHand);
            Transform audio = UnityEngine.Object.FindObjectOfType<AudioManager>().transform;
            Assert.Same(player.transform, AudioManager.WatcherLogic.transform.parent);
            Assert.True(AudioManager.WatcherLogic.gameObject.activeInHierarchy);
            // The audio manager's first child is inactive while the listener rides with the
            // player.
            Assert.False(audio.GetChild(0).gameObject.activeSelf);

            // The rival's shot is heard: a gun marker on the HUD, at the rival's bearing from the camera.
            Assert.True(rival.Fire());
            // Two frames let the shot reach the HUD before the markers are checked.
            EngineHost.RunFrame();
            EngineHost.RunFrame();
            UI_main hud = Boot.Window<UIHudBattlePVP1>().mainComp;
            Assert.True(InjuryIndication._Instance.GetComponentInChildren<AudioGunIndication>().gameObject.activeSelf);
            // Exactly one visible loader on the HUD shows the Shot_AR image from the hudBattlePVP1
            // package.
            Assert.Single(hud.GetChildren().OfType<GLoader>(), l => l.visible && l.url == UIPackage.GetItemURL("hudBattlePVP1", "Shot_AR"));

            // The rival's hit on the player: the rifle's marker.
            var hit = WelvoLor.VarList.Alloc();
            hit.AddInt(700);
            hit.AddInt(0);
            hit.AddInt((int)NConst.CustomMsg.SERVER_CUSTOMMSG_FIGHT.ESubProtocol.FIGHT_SERVER_S2C_FIRE_RESULT);
            hit.AddObject(rival.Ident);
            hit.AddInt(0);
            hit.AddObject(player.Ident);
            hit.AddInt(0);
            Array.ForEach(new float[] { 10, 3, 10, 0, 1, 0 }, hit.AddFloat);
            hit.AddString("Playerbody");
            Array.ForEach(new float[] { -10, -2, -10 }, hit.AddFloat);
            hit.AddInt(10301);
            GameManager.OnFight(hit);
            EngineHost.RunFrame();
            Assert.True(InjuryIndication._Instance.GetComponentInChildren<AutomaticRifileIndication>().gameObject.activeSelf);
            Assert.True(hud.m_hit_like.m_S50_AR.visible);
        }
    }

    [Fact]
    public void PublicHelpersFilterWordsEncryptAndKeepFiles()
    {
        Boot.Start();
        // The word lists of DataFiles/BadWords and BadWords2, any case.
        Assert.Equal("you *** ***!", SenesitiveWord.ConvertToFilterWords("you Idiot hacker!"));
        Assert.Equal("well played", SenesitiveWord.ConvertToFilterWords("well played"));
        Assert.True(SenesitiveWord.HasPetNameBlockWords("CheaterKing"));
        // A name with a space is blocked as well as one with a listed word.
        Assert.True(SenesitiveWord.HasPetNameBlockWords("no spaces"));
        Assert.False(SenesitiveWord.HasPetNameBlockWords("Ranger7"));
        Assert.True(SenesitiveWord.IsPassWord("abc12345"));
        // A password of letters only is refused; letters with digits pass.
        Assert.False(SenesitiveWord.IsPassWord("abcdefgh"));

        string key = "0123456789abcdef", iv = Convert.ToBase64String(new byte[16]);
        // Only the round trip is compared: TrimEnd('\0') drops any trailing NUL characters left in
        // the decrypted text.
        Assert.Equal("secret", Encrypt.AES_Decrypt(Encrypt.AES_Encrypt("secret", key, iv, 1234567), key, iv, 1234567).TrimEnd('\0'));
        // The MD5 of "hello" comes back as uppercase hex.
        Assert.Equal("5D41402ABC4B2A76B9719D911017C592", Encrypt.MD5_bytes(Encoding.UTF8.GetBytes("hello")));
        // The HMAC-SHA1 result comes back as Base64, not hex.
        Assert.Equal("3nybhbi3iqa8ino29wqQcBydtNk=", Encrypt.HMACSHAR1_Encrypt("The quick brown fox jumps over the lazy dog", "key"));

        Hashtable json = "{\"name\":\"a\",\"list\":[1,2]}".hashtableFromJson();
        Assert.Equal("a", json["name"]);
        Assert.Equal("a", json.toJson().hashtableFromJson()["name"]);
        Assert.Equal(2, "[1,2]".arrayListFromJson().Count);
        // Parsing a JSON array as an object gives null rather than throwing.
        Assert.Null("[1,2]".hashtableFromJson());

        // The old tutorial file (a list wrapped as T_List) is read back into the new container.
        FileTool.Write("TeachInfoData.sav", "{\"T_List\":[{\"f_TeachStepStr\":\"OldPlayerTeach\",\"IsAllComplete\":true}]}");
        TeachInfo info = Assert.Single(OldTypeJsonResetTool.DataReset_TeachInfo().t_List);
        Assert.Equal(TeachPlayerType.OldPlayerTeach, info.GetTeachStep());
        Assert.True(info.IsAllComplete);
        Assert.Empty(info.teachSteps);
        FileTool.WriteToTestAppend("b", "notes.txt");
        FileTool.WriteToTestAppend("c", "notes.txt");
        // Each append writes a "|" and then the text, so two appends to a new file give "|b|c".
        Assert.Equal("|b|c", FileTool.Read("notes.txt"));

        // The finger hint sits on its target and moves on out along the line from the corner, until killed.
        var finger = new GImage();
        // The tween starts with the image on its target, (100, 40).
        Tween tween = UITool.BtnFingerTween(finger, new Vector2(100, 40));
        Assert.Equal(new Vector2(100, 40), finger.xy);
        for (int i = 0; i < 10; ++i) EngineHost.RunFrame();
        Assert.InRange(finger.x, 101f, 150f);
        // The position stays on the line from the corner through the target, whose slope is
        // 40/100, so y is 0.4 times x.
        Assert.Equal(finger.x * 0.4f, finger.y, 3);
        tween.Kill();
        Vector2 stopped = finger.xy;
        EngineHost.RunFrame();
        // After Kill, a frame leaves the image where it stopped.
        Assert.Equal(stopped, finger.xy);
    }

    [Fact]
    public void EditorToolsPublishPlaneFlyAndBornDataAndReadTheExportTestTable()
    {
        Boot.Start();
        string assets = Path.Combine(Path.GetTempPath(), "tools-assets-" + Guid.NewGuid().ToString("N"), "Assets");
        string resources = EngineHost.ResourcesRoot;
        try
        {
            var publisher = new GameObject("Publisher").AddComponent<PlaneFlyDataPublisher>();
            publisher.rootPlaneTakeOff = new List<GameObject> { new GameObject("T1"), new GameObject("T2") };
            publisher.rootPlaneTakeOff[1].transform.position = new Vector3(1, 400, -0.5f);
            publisher.rootPlayerJumpOffPlane = new List<GameObject> { new GameObject("J1") };
            publisher.rootPlayerJumpOffPlane[0].transform.position = new Vector3(2, 400, 3);
            // The resources root is pointed into a temporary Assets folder that does not exist
            // yet, and it is put back in the finally block.
            EngineHost.ResourcesRoot = Path.Combine(assets, "Resources");
            // Without its folder the publish fails; with it, one line of fixed-point x,z pairs.
            var missing = Assert.Throws<DirectoryNotFoundException>(() => publisher.Publish());
            // The CSV path is taken from the quoted path in the exception message, then checked to
            // lie under the temporary Assets folder.
            string csv = Regex.Match(missing.Message, "'(.*)'").Groups[1].Value;
            Assert.StartsWith(assets, csv);
            Directory.CreateDirectory(Path.GetDirectoryName(csv));
            publisher.Publish();
            // Positions are in fixed point, times 4096: T1 at the origin gives 0,0, T2's x 1 and z
            // -0.5 give 4096,-2048, and the jump point's 2 and 3 give 8192,12288.
            Assert.Equal("\"[0,0,4096,-2048]\",\"[8192,12288]\"", File.ReadAllText(csv));
        }
        finally
        {
            EngineHost.ResourcesRoot = resources;
        }

        // Born points keep their position in fixed point; areas sort by their number and leave at play.
        var born = new GameObject("Born").AddComponent<BornData>();
        born.transform.position = new Vector3(1.5f, 0, -2);
        var areas = new[] { 3, 1, 2 }.Select(n => { var a = new GameObject("Area").AddComponent<BornArea>(); a.Area = n; return a; }).ToArray();
        // Array.Sort orders the areas by their Area number.
        Array.Sort(areas);
        Assert.Equal(new[] { 1, 2, 3 }, areas.Select(a => a.Area));
        EngineHost.RunFrame();
        // After one frame, (1.5, 0, -2) times 4096 gives 6144, 0 and -8192, and all three area
        // objects have been destroyed.
        Assert.Equal(new long[] { 6144, 0, -8192 }, new[] { born.X, born.Y, born.Z });
        Assert.All(areas, a => Assert.True(a == null));

        var table = new ExcelExportTest { VIPstruct = new ExcelExportTest.Types.StVIPstruct { InfoStr = "struct" } };
        // Keys 5 and 7 pair by index with the values 50 and 70, so key 7 reads back 70.
        table.VIPmapKey.Add(new[] { 5, 7 });
        table.VIPmapValue.Add(new ExcelExportTest.Types.StVIPmap { InfoInt32 = 50 });
        table.VIPmapValue.Add(new ExcelExportTest.Types.StVIPmap { InfoInt32 = 70 });
        table.VIPlist.Add(new ExcelExportTest.Types.StVIPlist { InfoStr = "first" });
        // The reader fills static tables from the serialized bytes.
        ExcelExportTestReader.Read(table.ToByteArray());
        Assert.Equal(70, ExcelExportTestReader.VIPmap[7].InfoInt32);
        Assert.Equal("struct", ExcelExportTestReader.VIPstruct.InfoStr);
        Assert.Equal("first", Assert.Single(ExcelExportTestReader.VIPlist).InfoStr);
    }

    [Fact]
    public void ShadowTraceHarnessMirrorsThePlayerAndFollowsItsShadow()
    {
        using (var gameServer = new server::GameServer.Server("127.0.0.1", 0, 0))
        {
            gameServer.Start();
            Battle(gameServer, "toolsshadow");
            SceneObjectCharacter player = SceneObjectManager.LocalPlayer;
            var harness = new NShadowTraceTest.ShadowTraceTest();
            NShadowTrace.NetShadowData data = NShadowTrace.NetShadowData.Alloc();
            data.Mode = NShadowTrace.NetShadowData.ModeMove;
            // The shadow is 5 units east of the player, with no speed.
            data.Position = player.transform.position + new Vector3(5, 0, 0);
            data.MoveSpeed = Vector3.zero;

            // The first shadow makes a mirror of the player where the server has it; the next step puts it at the shadow.
            harness.OnNetShadowData(data);
            var role = NetworkManager.GameClient.GetCurrentPlayer();
            // The mirror's ident must equal the expected string exactly.
            Assert.Equal("132-113", harness.fakeRemoteRole.Ident.ToString());
            Assert.Equal(new Vector3(role.GetPosiX(), role.GetPosiY(), role.GetPosiZ()), harness.fakeRemoteRole.transform.position);
            harness.OnFixedUpdate(0.02f);
            // One 0.02 s fixed step brings the mirror to the shadow's x, to two places.
            Assert.Equal(data.Position.x, harness.fakeRemoteRole.transform.position.x, 2);
        }
    }

    [Fact]
    public void ImTestLogsInJoinsTheRoomAndAPressSendsTheRecordingAsText()
    {
        Boot.Start();
        Assert.True(Boot.Until(() => Boot.Window<UIHudLogin>() != null));
        var test = new GameObject("YMSpTest").AddComponent<YMSpTest>();
        // Waits on the test script's private join flag before anything is recorded.
        Assert.True(Boot.Until(() => (bool)Private(test, "isJoin")));
        YMSpontaneousSpeechCallBack callback = ((YMSpontaneousSpeech)YMTalkManager.GetYmTalkInst(YMTalkType.SpontaneousSpeech)).m_callback;
        string sent = null;
        // The handler stores the status code of the text message sent to the room.
        callback.OnSendMsgStatus += (request, code) => sent = code;

        // The press (mouse button 0 to the script) records; its release stops, and the recognised text goes to the room.
        Assert.True(Stage.inst.TouchBegin(Boot.Window<UIHudLogin>()));
        // One frame between press and release is the whole recording.
        EngineHost.RunFrame();
        Stage.inst.TouchEnd();
        Assert.True(Boot.Until(() => sent != null));
        Assert.Equal("Success", sent);
    }
}
