/*
 * Runs the battle minimap: one tag button and one direction arrow per team member, kept in two
 * dictionaries keyed by member name, plus a red bomb circle and two shader-drawn zone circles.
 * RefreshMap brings both dictionaries in line with BattleInfo.GetAllMembers, and OnEvent reacts to
 * bomb and member-state events. OnUpdate runs each frame; it copies the map clip box once and
 * follows the bomb circle. Once SetShowMember has supplied a member, it also moves the map,
 * arrows, tags, zone circles and guide line. Disposed removes the listener the constructor
 * registers.
 */
using FairyGUI;
using NBattle;
using NEventSystem;
using NFramework;
using WelvoLor;
using NUILogic;
using System;
using System.Collections.Generic;
using UnityEngine;
using static BattleToClient;

namespace NUIInternal
{
    /// <summary>
    /// 地图UI
    /// </summary>
    public class UI_SmallMap : FairyGUI.EventDispatcher
    {
        /// <summary>
        /// UIpanel
        /// </summary>
        private NUIExport.hudBattlePVP1.UI_minimap m_smallMapView;

        // 蓝色material(圈外)
        private Material m_blueCircle;

        // 地图是否剪裁
        private bool m_clip = false;

        // 白色material（圈内）
        private Material m_whiteCircle;

        // 大圈
        private GGraph _MinMapBombCircle;

        // 大圈坐标
        private Vector2 bombPoint;

        // 大圈radio
        private int bombRadio;
        /// <summary>
        /// Hides the zone circles, guide and arrow until they are needed, and builds the hidden
        /// bomb circle. The Circle prefab is scaled to 1024 before both copies are made, so each
        /// copy inherits that scale. Each copy is wrapped into its holder and tinted: blue for the
        /// moving zone, white for the safe zone.
        /// </summary>
        public UI_SmallMap(NUIExport.hudBattlePVP1.UI_minimap data)
        {
            m_smallMapView = data;

            UI.AddListener(OnEvent);
            m_smallMapView.m_circleBlue.visible = false;
            m_smallMapView.m_circleWhite.visible = false;
            m_smallMapView.m_guide.visible = false;
            m_smallMapView.m_arrow.visible = false;

            DrawCircle(ref _MinMapBombCircle, m_smallMapView, 1);

            var circle = Resources.Load("Prefab/Circle") as GameObject;
            circle.transform.localScale = new Vector3(1024, 1024, 1);
            var circleBlueGo = GameObject.Instantiate(circle);
            m_smallMapView.m_circleBlue.SetNativeObject(new GoWrapper(circleBlueGo));

            // 设置圈圈材质
            m_blueCircle = circleBlueGo.GetComponent<MeshRenderer>().material;
            m_blueCircle.SetColor("_Color", Color.blue);
            var circleWhiteGo = GameObject.Instantiate(circle);
            m_smallMapView.m_circleWhite.SetNativeObject(new GoWrapper(circleWhiteGo));
            // Renderer.material gives each renderer its own material instance, so the blue and
            // white circles keep separate colours and shader parameters.
            m_whiteCircle = circleWhiteGo.GetComponent<MeshRenderer>().material;
            m_whiteCircle.SetColor("_Color", Color.white);

            m_localPlayerName = SceneObjectManager.LocalPlayer.RoleName;
        }
        /// <summary>
        /// Stops OnEvent from being called and empties both dictionaries.
        /// </summary>
        public void Disposed()
        {
            UI.DelListener(OnEvent);
            m_allFlyArrow.Clear();
            m_allMapTag.Clear();
        }

        /// <summary>
        /// Runs two passes per dictionary. The first disposes and removes entries whose member is
        /// no longer in BattleInfo and refreshes the colour of the rest; the second creates entries
        /// for members that lack one. The keys are copied into AllTag first because removing from a
        /// dictionary while enumerating it throws.
        /// </summary>
        public void RefreshMap()
        {
            Dictionary<string, BattleTeamItemData> allMembers = BattleInfo.GetAllMembers();
            List<string> AllTag = new List<string>(m_allMapTag.Keys);
            foreach (var name in AllTag)
            {
                var btn = m_allMapTag[name];
                if (!allMembers.ContainsKey(name))
                {
                    btn.Dispose();
                    m_allMapTag.Remove(name);
                }
                else
                {
                    var member = allMembers[name];
                    btn.m_c1.selectedIndex = member.ColorIndex;
                }
            }
            foreach (var member in allMembers.Values)
            {
                if (!m_allMapTag.ContainsKey(member.memberName))
                {
                    var tagBtn = (NUIExport.hudBattlePVP1.UI_tagBtn)UIPackage.CreateObject("hudBattlePVP1", "tagBtn").asButton;
                    m_smallMapView.AddChild(tagBtn);
                    tagBtn.visible = member.isMapSign;
                    tagBtn.SetPivot(0.5f, 1);
                    var MinMapRoot = m_smallMapView.m_map.displayObject.gameObject.transform;
                    // Map points are offset by the map root's local position, x added and y
                    // subtracted, the same rule SetMemberMapPos, RefreshMapTag and UpdateTagPos
                    // use. For example, mapPos (30, 40) with the root at (-10, 5) lands at (20,
                    // 35).
                    tagBtn.position = new Vector3(member.mapPos.x + MinMapRoot.localPosition.x, member.mapPos.y - MinMapRoot.localPosition.y, 0);
                    tagBtn.m_c1.selectedIndex = member.ColorIndex;
                    m_allMapTag.Add(member.memberName, tagBtn);
                }
            }
            //箭头
            AllTag.Clear();
            AllTag.AddRange(m_allFlyArrow.Keys);
            foreach (var name in AllTag)
            {
                var arrow = m_allFlyArrow[name];
                if (!allMembers.ContainsKey(name))
                {
                    arrow.Dispose();
                    m_allFlyArrow.Remove(name);
                }
                else
                {
                    var member = allMembers[name];
                    arrow.visible = member.IsInit;
                    arrow.m_color_state.selectedIndex = member.ColorIndex;
                    arrow.m_num.text = member.index.ToString();
                }
            }
            foreach (var member in allMembers.Values)
            {
                if (!m_allFlyArrow.ContainsKey(member.memberName))
                {
                    var arrow = (NUIExport.hudBattlePVP1.UI_arrow)UIPackage.CreateObject("hudBattlePVP1", "arrow").asCom;
                    m_smallMapView.AddChild(arrow);
                    arrow.visible = member.IsInit;
                    arrow.SetPivot(0.5f, 0.5f);
                    arrow.SetScale(0.5f, 0.5f);
                    // New arrows start at (88, 88) at half scale, the same 88 offset used when the
                    // map is moved. RefreshFlyTransform moves them later, except the local
                    // player's, which keeps this spot.
                    arrow.SetXY(88, 88);
                    arrow.m_color_state.selectedIndex = member.ColorIndex;
                    arrow.displayObject.gameObject.name = member.memberName;
                    arrow.m_num.text = member.index.ToString();
                    // Single battle mode selects page 0 of the mode controller; every other mode
                    // selects page 1.
                    var value = BattleInfo.BattleMode == NBattle.EBattleMode.Single ? 0 : 1;
                    arrow.m_mode_control.selectedIndex = value;
                    m_allFlyArrow.Add(member.memberName, arrow);
                }
            }
        }

        /// <summary>
        /// Event arguments are read by position and cast, so a wrong type throws
        /// InvalidCastException. ReadyBomb expects a Vector2 centre and an int radius;
        /// MemberStateChange expects a state and a member name.
        /// </summary>
        private void OnEvent(EventKey key, params object[] event_data)
        {
            if (key.Equal(EventKeyUI.ReadyBomb))
            {
                var MinMapRoot = m_smallMapView.m_map.displayObject.gameObject.transform;
                // The circle is rebuilt if its display object has gone, then scaled from its
                // 100-pixel size. Radius 300 with map scale 0.5 gives 300 / 100 * 0.5 = 1.5, so
                // the circle is 150 pixels wide.
                if (_MinMapBombCircle == null || _MinMapBombCircle.displayObject == null)
                {
                    DrawCircle(ref _MinMapBombCircle, m_smallMapView, 1);
                }
                bombPoint = (Vector2)event_data[0];
                bombRadio = (int)event_data[1];
                var radio = bombRadio / 100f * MinMapRoot.localScale.x;
                _MinMapBombCircle.SetScale(radio, radio);
                _MinMapBombCircle.visible = true;
            }
            else if (key.Equal(EventKeyUI.FinsihBomb))
            {
                _MinMapBombCircle.visible = false;
            }
            else if (key.Equal(EventKeyUI.MemberStateChange))
            {
                var state = (MemberNotifyUIState)event_data[0];
                var name = (string)event_data[1];
                switch (state)
                {
                    case MemberNotifyUIState.UI_MapSign:
                        SetMemberMapPos(name);
                        break;
                    case MemberNotifyUIState.UI_FlyState:
                        SetMemberFlyState(name);
                        break;
                    case MemberNotifyUIState.UI_DeadState:
                        // Death needs no work here; the per-frame arrow pass already hides dead
                        // members.
                        break;
                }
            }
        }

        private string m_localPlayerName;
        private Dictionary<string, NUIExport.hudBattlePVP1.UI_tagBtn> m_allMapTag = new Dictionary<string, NUIExport.hudBattlePVP1.UI_tagBtn>();
        private Dictionary<string, NUIExport.hudBattlePVP1.UI_arrow> m_allFlyArrow = new Dictionary<string, NUIExport.hudBattlePVP1.UI_arrow>();
        private BattleTeamItemData m_showMember;
        public void SetShowMember(BattleTeamItemData member)
        {
            m_showMember = member;
        }

        public void SetMemberFlyState(string name)
        {
            if (m_allFlyArrow.Count > 0)
            {
                if (m_allFlyArrow.ContainsKey(name))
                {
                    var itemData = BattleInfo.GetMemberData(name);
                    // The arrow stays hidden until the member is initialised and while it is dead.
                    // The controller page is the numeric value of memberJump.
                    m_allFlyArrow[name].visible = itemData.IsInit && !itemData.IsDead;
                    m_allFlyArrow[name].m_c_State.selectedIndex = (int)itemData.memberJump;
                }
            }
        }
        /// <summary>
        /// Hides the tag when the member has no map sign; otherwise shows it and moves it to mapPos
        /// with the map root offset.
        /// </summary>
        private void SetMemberMapPos(string name)
        {
            if (m_allMapTag.Count > 0)
            {
                if (m_allMapTag.ContainsKey(name))
                {
                    var btn = m_allMapTag[name];
                    var itemData = BattleInfo.GetMemberData(name);
                    btn.visible = itemData.isMapSign;
                    if (itemData.isMapSign)
                    {
                        var MinMapRoot = m_smallMapView.m_map.displayObject.gameObject.transform;
                        m_allMapTag[name].visible = itemData.isMapSign;
                        m_allMapTag[name].position = new Vector3(itemData.mapPos.x + MinMapRoot.localPosition.x, itemData.mapPos.y - MinMapRoot.localPosition.y, 0);
                    }
                }
            }
        }
        /// <summary>
        /// Needs m_showMember set, which OnUpdate checks. Each visible arrow turns to the member's
        /// eulerAnglesY. The shown member's arrow also moves the whole map: Position (100, _, 40)
        /// puts the map at (88 + 50, 88 - 20) = (138, 68). Arrows of other non-local members are
        /// placed from the map's offset to the sea: with that offset at (10, 20), the same Position
        /// gives (-50 + 10, 20 + 20) = (-40, 40).
        /// </summary>
        private void RefreshFlyTransform(Transform seaTrans)
        {
            foreach (var item in m_allFlyArrow)
            {
                var arrowCom = item.Value;
                var itemData = BattleInfo.GetMemberData(item.Key);
                arrowCom.visible = itemData.IsInit && !itemData.IsDead;
                if (itemData.IsInit && !itemData.IsDead)
                {
                    arrowCom.rotation = itemData.eulerAnglesY;
                    if (item.Key.Equals(m_showMember.memberName))
                    {
                        var pos = new Vector3(88f + m_showMember.Position.x / 2, 88f - m_showMember.Position.z / 2, 0);
                        m_smallMapView.m_map.position = pos;
                    }
                    if (!itemData.IsLocalPlayer)
                    {
                        Vector2 a = (Vector2)(m_smallMapView.m_map.position - seaTrans.position);
                        float x = -itemData.Position.x / 2f + a.x;
                        float y = itemData.Position.z / 2f + a.y;
                        Vector3 pos = new Vector3(x, y, 0);
                        arrowCom.position = pos;
                    }
                }
            }
        }
        /// <summary>
        /// The indexer throws KeyNotFoundException if RefreshMap has not yet created a tag for the
        /// shown member. Visibility is written only when it differs from isMapSign.
        /// </summary>
        public void RefreshMapTag()
        {
            if (m_showMember != null)
            {
                var mapTag = m_allMapTag[m_showMember.memberName];
                Transform MinMapRoot = m_smallMapView.m_map.displayObject.gameObject.transform;
                if (m_showMember.isMapSign != mapTag.visible)
                {
                    mapTag.visible = m_showMember.isMapSign;
                }
                if (m_showMember.isMapSign)
                {
                    mapTag.position = new Vector3(m_showMember.mapPos.x + MinMapRoot.localPosition.x, m_showMember.mapPos.y - MinMapRoot.localPosition.y, 0);
                }
            }
        }
        /// <summary>
        /// Every visible tag is moved to its member's current mapPos each frame. Hidden tags are
        /// skipped, so a tag follows again only after SetMemberMapPos or RefreshMapTag shows it.
        /// </summary>
        private void UpdateTagPos(Transform seaTrans)
        {
            var playername = string.Empty;
            NUIExport.hudBattlePVP1.UI_tagBtn tag = null;
            ObjectID memberID = ObjectID.zero;
            BattleTeamItemData memberdata = null;
            foreach (var item in m_allMapTag)
            {
                playername = item.Key;
                tag = item.Value;
                if (!tag.visible)
                {
                    continue;
                }
                memberdata = BattleInfo.GetMemberData(playername);
                Transform MinMapRoot = m_smallMapView.m_map.displayObject.gameObject.transform;
                var IconMapX = memberdata.mapPos.x + MinMapRoot.localPosition.x;
                var IconMapY = memberdata.mapPos.y - MinMapRoot.localPosition.y;
                var pos = new Vector3(IconMapX, IconMapY);
                tag.position = pos;
            }
        }
        /// <summary>
        /// The clip box is copied once, as soon as the map's mesh has a material, and the check
        /// repeats each frame until then. Both circle materials then receive the same _ClipBox
        /// vector as the map.
        /// </summary>
        public void OnUpdate()
        {
            if (!m_clip)
            {
                MeshRenderer mesh = m_smallMapView.m_map.displayObject.gameObject.GetComponentInChildren<MeshRenderer>();
                if (mesh.sharedMaterial != null)
                {
                    m_clip = true;
                    var clipBox = mesh.sharedMaterial.GetVector("_ClipBox");
                    m_blueCircle.SetVector("_ClipBox", clipBox);
                    m_whiteCircle.SetVector("_ClipBox", clipBox);
                }
            }
            // The bomb circle is re-placed every frame so it follows panning and zoom. bombPoint
            // (512, 100) with scale 1 and the root at (0, 0) gives ((1024 - 512) / 2, (1024 + 100)
            // / 2) = (256, 562).
            if (_MinMapBombCircle.visible)
            {
                var MinMapRoot = m_smallMapView.m_map.displayObject.gameObject.transform;
                var bombMapX = (1024f - bombPoint.x) / 2 * MinMapRoot.localScale.x + MinMapRoot.localPosition.x;
                var bombMapY = (1024f + bombPoint.y) / 2 * MinMapRoot.localScale.y - MinMapRoot.localPosition.y;
                var bombPos = new Vector3(bombMapX, bombMapY, 0);
                _MinMapBombCircle.position = bombPos;
            }

            // Without a shown member, only the clip box and bomb circle are kept up to date;
            // arrows, tags and zones wait for SetShowMember.
            if (m_showMember == null)
            {
                return;
            }
            RefreshFlyTransform(m_smallMapView.m_sea.displayObject.gameObject.transform);
            UpdateTagPos(m_smallMapView.m_sea.displayObject.gameObject.transform);
            RefreshMapTag();
            // 刷新缩圈
            updateCircle();
        }
        /// <summary>
        /// 刷新缩圈
        /// </summary>
        private void updateCircle()
        {
            // 设置小地图
            Vector3 uiPoint = new Vector3(88f + m_showMember.Position.x / 2, 88f - m_showMember.Position.z / 2, 0);
            // Nothing is drawn while either zone timestamp is still 0.
            if (BattleInfo.CircleStartTimestamp != 0 && BattleInfo.CircleEndTimestamp != 0)
            {
                // 如果当前小地图战场的时间大于缩圈倒计时，则刷新缩圈
                if (TimeManager.ServerMiliSecondTimestamp > BattleInfo.CircleStartTimestamp)
                {
                    // 判断当前是否在缩圈 
                    float lerp = 1;
                    // Between the timestamps, lerp is the elapsed fraction: start 10000, end 20000
                    // and now 15000 give 0.5. Once the end has passed, lerp stays 1, so the blue
                    // circle sits on the safe circle.
                    if (TimeManager.ServerMiliSecondTimestamp <= BattleInfo.CircleEndTimestamp)
                    {
                        lerp = (float)(TimeManager.ServerMiliSecondTimestamp - BattleInfo.CircleStartTimestamp) / (BattleInfo.CircleEndTimestamp - BattleInfo.CircleStartTimestamp);
                    }
                    // 当前圈在插值时间中的状态
                    Vector3 CorrectPosition = (BattleInfo.SecurityCircle.m_pos - BattleInfo.DangerCircle.m_pos) * lerp + BattleInfo.DangerCircle.m_pos;
                    // As lerp grows, the centre moves from the danger circle to the safe one and
                    // the radius shrinks from danger to safe. Danger radius 400, safe 200 and lerp
                    // 0.5 give (400 - 200) * 0.5 + 200 = 300.
                    var CorrectRadius = (BattleInfo.DangerCircle.m_radius - BattleInfo.SecurityCircle.m_radius) * (1 - lerp) + BattleInfo.SecurityCircle.m_radius;
                    var map = m_smallMapView.m_map.displayObject.gameObject.transform;
                    SetBlueCircle(new Vector2(CorrectPosition.x, CorrectPosition.y), CorrectRadius);
                    SetWhiteCircle(new Vector2(BattleInfo.SecurityCircle.m_pos.x, BattleInfo.SecurityCircle.m_pos.y), BattleInfo.SecurityCircle.m_radius);
                }
                else
                {
                    // Before the shrink starts, both circles show their stored values unchanged.
                    var map = m_smallMapView.m_map.displayObject.gameObject.transform;
                    SetBlueCircle(new Vector2(BattleInfo.DangerCircle.m_pos.x, BattleInfo.DangerCircle.m_pos.y), BattleInfo.DangerCircle.m_radius);
                    SetWhiteCircle(new Vector2(BattleInfo.SecurityCircle.m_pos.x, BattleInfo.SecurityCircle.m_pos.y), BattleInfo.SecurityCircle.m_radius);
                }
                // The uiPoint set at the top is replaced here by the 1024-based map point, with no
                // scale or offset. Position x 24, z 100 gives (500, 562).
                uiPoint.x = (1024f - m_showMember.Position.x) / 2;
                uiPoint.y = (1024f + m_showMember.Position.z) / 2;

                // 表示不在安全区
                if (Vector2.Distance(uiPoint, BattleInfo.SecurityCircle.m_pos) > BattleInfo.SecurityCircle.m_radius && BattleInfo.SecurityCircle.m_radius > 0)
                {
                    // The guide appears only when the point lies outside a safe circle of positive
                    // radius. Its length is the distance from the point to the safe centre, and it
                    // is anchored at that centre, shifted by the map root offset like the
                    // intersections.
                    m_smallMapView.m_guide.visible = true;
                    var map = m_smallMapView.m_map.displayObject.gameObject.transform;
                    Vector2 intersection;
                    Vector2 secondInter;
                    intersection = BattleInfo.SecurityCircleIntersection(uiPoint);
                    m_smallMapView.m_guide.height = Vector2.Distance(uiPoint, BattleInfo.SecurityCircle.m_pos);
                    // 游戏坐标转化为UI坐标后，需要考虑到大地图的位置偏移
                    intersection.x += map.localPosition.x;
                    intersection.y -= map.localPosition.y;


                    secondInter = BattleInfo.DangerCircleIntersection(uiPoint);
                    secondInter.x += map.localPosition.x;
                    secondInter.y -= map.localPosition.y;

                    m_smallMapView.m_guide.position = new Vector3(BattleInfo.SecurityCircle.m_pos.x + map.localPosition.x, BattleInfo.SecurityCircle.m_pos.y - map.localPosition.y, 0);



                    // The guide turns along the line from the safe-circle intersection to the
                    // danger-circle one. Atan2(x, y) measures from the +y axis, so a difference of
                    // (1, 0) gives 90 degrees and a rotation of -90.
                    var BetweenVector = secondInter - intersection;
                    var temp = Mathf.Atan2(BetweenVector.x, BetweenVector.y);
                    var angle = temp * 180.0f / Mathf.PI;
                    m_smallMapView.m_guide.rotation = -angle;
                }
                else
                {
                    m_smallMapView.m_guide.visible = false;
                }
            }

        }

        /// <summary>
        /// This is the only place that makes the two zone circles visible. It draws them at the
        /// stored danger and safe values without interpolation.
        /// </summary>
        public void refreshCircle()
        {
            m_smallMapView.m_circleBlue.visible = true;
            m_smallMapView.m_circleWhite.visible = true;
            SetBlueCircle(new Vector2(BattleInfo.DangerCircle.m_pos.x, BattleInfo.DangerCircle.m_pos.y), BattleInfo.DangerCircle.m_radius);
            SetWhiteCircle(new Vector2(BattleInfo.SecurityCircle.m_pos.x, BattleInfo.SecurityCircle.m_pos.y), BattleInfo.SecurityCircle.m_radius);
        }
        /// <summary>
        /// 更新小地图圆圈
        /// </summary>
        private void SetBlueCircle(Vector2 pos, float radius)
        {
            // y is mirrored inside the 1024 range before it reaches the material, so 100 becomes
            // 924. pos is a struct copy, so the caller's vector is unchanged.
            pos.y = 1024f - pos.y;
            m_blueCircle.SetVector("_Pos", pos);
            m_blueCircle.SetFloat("_Radius", radius);
        }

        /// <summary>
        /// 更新小地图圆圈
        /// </summary>
        private void SetWhiteCircle(Vector2 pos, float radius)
        {
            // Applies the same y mirroring to the white material.
            pos.y = 1024f - pos.y;
            m_whiteCircle.SetVector("_Pos", pos);
            m_whiteCircle.SetFloat("_Radius", radius);
        }


        /// <summary>
        /// 画圆
        /// </summary>
        void DrawCircle(ref GGraph _BombCircle, GComponent gParent, float scale = 1)
        {
            // Builds a red ellipse at half alpha, 100 by 100 with a centred pivot, so scaling in
            // ReadyBomb keeps it centred. It stays hidden until ReadyBomb, and the field is passed
            // by ref so a new graph can replace it.
            _BombCircle = new FairyGUI.GGraph();
            _BombCircle.shape.DrawEllipse(Color.red);
            var color = _BombCircle.shape.color;
            _BombCircle.color = new Color(color.r, color.g, color.b, color.a * 0.5f);
            gParent.AddChild(_BombCircle);
            _BombCircle.SetPivot(0.5f, 0.5f);
            _BombCircle.SetSize(100, 100);
            _BombCircle.SetScale(scale, scale);
            _BombCircle.visible = false;
        }
    }
}
