/*
 * Drives the enlarged battle map, keeping every overlay aligned with one pannable, zoomable map
 * transform (m_maxMapView.m_map.m_map). Content points in a 0–1024 map space become screen
 * positions as x*scale + localPosition.x and y*scale − localPosition.y, and world positions first
 * become map space as ((1024 − x)/2, (1024 + z)/2). Swipe and pinch handlers move or scale that
 * transform through MaxMapMoveLimit, then call OnUpdate and RefreshMaxBombPos so arrows, circles
 * and the bomb marker follow. RefreshMapSign keeps one tag button and one arrow per battle member
 * in two dictionaries keyed by member name, and the UI event listener applies bomb and
 * member-state changes while the view is visible. The constructor reads the local player's name
 * before InitMap, which builds the circle overlays and registers the listeners.
 */
using FairyGUI;
using NBattle;
using NFramework;
using NUIExport.hudBattlePVP1;
using System;
using System.Collections.Generic;
using UnityEngine;
namespace NUIInternal
{
    /// <summary>
    /// Owns the big-map overlays and holds references to the mini map and ruler so a new position
    /// tag also refreshes them.
    /// </summary>
    public class UI_BigMap : EventDispatcher
    {
        private UI_maxMap m_maxMapView;
        private UI_SmallMap m_miniMap;
        private GameObject m_duquan_pingmu;
        private UI_Ruler m_ruler;
        /// <summary>
        /// Position tag buttons, one per member name, created and removed by RefreshMapSign.
        /// </summary>
        private Dictionary<string, UI_tagBtn> m_allMapTag = new Dictionary<string, UI_tagBtn>();
        /// <summary>
        /// Direction arrows, one per member name, created and removed by RefreshMapSign and moved
        /// each OnUpdate.
        /// </summary>
        private Dictionary<string, UI_arrow> m_allFlyArrow = new Dictionary<string, UI_arrow>();
        /// <summary>
        /// Clip vector passed to both circle materials; its first component is set to the screen
        /// aspect ratio in InitMap.
        /// </summary>
        Vector4 _CilpV4 = Vector4.zero;
        /// <summary>
        /// Bomb-area marker created hidden by DrawCircle and shown by the ReadyBomb event.
        /// </summary>
        private GGraph _MaxMapBombCircle = null;
        public UI_BigMap(UI_maxMap view, UI_SmallMap miniMap, UI_Ruler ruler,GameObject duquan_pinmu)
        {
            m_maxMapView = view;
            m_miniMap = miniMap;
            m_ruler = ruler;
            m_duquan_pingmu = duquan_pinmu;
            // Raises the view's sorting order so it draws above lower-ordered panels.
            m_maxMapView.sortingOrder = 2;//层级
            // Read before InitMap because the local player's name keys the tag used by
            // SetLocalMapTag and the remove-tag click handler.
            m_localPlayerName = SceneObjectManager.LocalPlayer.RoleName;
            InitMap();
        }
        /// <summary>
        /// Removes only the UI event listener added in RegisterListener; the holder click handler
        /// and gestures stay attached.
        /// </summary>
        public void Disposed() 
        {
            NEventSystem.UI.DelListener(OnEvent);
        }
        /// <summary>
        /// Last bomb center in map units, kept so RefreshMaxBombPos can reposition the marker after
        /// a pan or zoom.
        /// </summary>
        private Vector2 currentBombPoint = Vector2.zero;
        /// <summary>
        /// Stays −1 until the first ReadyBomb event stores the marker's base scale.
        /// </summary>
        private float currentBombScale = -1;
        void InitMap()
        {
            // Makes the bomb marker at once, so OnEvent only rebuilds it if the object or its
            // display object has gone.
            DrawCircle(ref _MaxMapBombCircle, m_maxMapView.m_map, 1f);
            m_maxMapView.m_map.m_guide.visible = false;
            //初始化滑动
            m_maxMapView.m_map.m_map.displayObject.gameObject.transform.localScale = new Vector3(0.703125f, 0.703125f, 0.703125f);
            // Both gestures listen on the holder, not on the scaled map, so input keeps working
            // however the map is moved.
            SwipeGesture _swipeGesture = new SwipeGesture(m_maxMapView.m_map.m_holder);
            _swipeGesture.onMove.Add(OnSwipeMove);
            PinchGesture _pinchGesture = new PinchGesture(m_maxMapView.m_map.m_holder);
            _pinchGesture.onAction.Add(OnPinch);
            GameObject _gameObj = Resources.Load("Prefab/Circle") as GameObject;
            // Scale is set on the loaded prefab before it is instantiated, so both clones start at
            // 1024×1024.
            _gameObj.transform.localScale = new Vector3(1024,1024, 1);
            GameObject go = UnityEngine.Object.Instantiate(_gameObj);
            m_maxMapView.m_map.m_circleBlue.SetNativeObject(new GoWrapper(go));
            // Copying the map's scale and then reparenting under the map transform makes the
            // circle pan and zoom with the map.
            m_maxMapView.m_map.m_circleBlue.scale = m_maxMapView.m_map.m_map.displayObject.gameObject.transform.localScale;
            m_maxMapView.m_map.m_circleBlue.displayObject.gameObject.transform.parent = m_maxMapView.m_map.m_map.displayObject.gameObject.transform;
            m_blueCircle = go.GetComponent<MeshRenderer>().material;

            // Screen aspect ratio, e.g. 1920/1080 ≈ 1.78; the other three components are fixed
            // constants.
            _CilpV4 = new Vector4((float)Screen.width / (float)Screen.height, 0.16f, -0.1f, 0.09f);

            m_blueCircle.SetColor("_Color", Color.blue);
            m_blueCircle.SetVector("_ClipBox", _CilpV4);

            GameObject whiteGameObj = UnityEngine.Object.Instantiate(_gameObj);
            m_maxMapView.m_map.m_circleWhite.SetNativeObject(new GoWrapper(whiteGameObj));
            m_maxMapView.m_map.m_circleWhite.scale = m_maxMapView.m_map.m_map.displayObject.gameObject.transform.localScale;
            m_maxMapView.m_map.m_circleWhite.displayObject.gameObject.transform.parent = m_maxMapView.m_map.m_map.displayObject.gameObject.transform;
            m_whiteCircle = whiteGameObj.GetComponent<MeshRenderer>().material;
            m_whiteCircle.SetColor("_Color", Color.white);
            m_whiteCircle.SetVector("_ClipBox", _CilpV4);
            // Circles and arrow start hidden; RefreshCircle shows the circles and OnUpdate hides
            // them again when no circle timestamps are set.
            m_maxMapView.m_map.m_circleBlue.visible = false;
            m_maxMapView.m_map.m_circleWhite.visible = false;
            m_maxMapView.m_map.m_arrow.visible = false;
            RegisterListener();
        }
        private Material m_blueCircle = null;
        private Material m_whiteCircle = null;
        /// <summary>
        /// Reconciles the tag and arrow dictionaries with BattleInfo.GetAllMembers: entries for
        /// members that have left are disposed and removed, remaining ones get their current color,
        /// and missing ones are created and parented to the map.
        /// </summary>
        public void RefreshMapSign()
        {
            Dictionary<string, BattleTeamItemData> members = BattleInfo.GetAllMembers();
            // Keys are copied to a list first because removing from a Dictionary while enumerating
            // it throws.
            List<string> mapSignMemberName = new List<string>(m_allMapTag.Keys);
            foreach (var kv in mapSignMemberName)
            {
                UI_tagBtn mapSign = m_allMapTag[kv];
                if (!members.ContainsKey(kv))
                {
                    mapSign.Dispose();
                    m_allMapTag.Remove(kv);
                }
                else
                {
                    BattleTeamItemData teamItemData = members[kv];
                    mapSign.m_c1.selectedIndex = teamItemData.ColorIndex;
                }
            }
            foreach (var member in members.Values)
            {
                if (!m_allMapTag.ContainsKey(member.memberName))
                {
                    // New tags start hidden unless the member already has a map sign, and then sit
                    // at the member's mapPos in screen space.
                    UI_tagBtn n_uiMapMaker = (UI_tagBtn)UIPackage.CreateObject("hudBattlePVP1", "tagBtn").asButton;
                    m_maxMapView.m_map.AddChild(n_uiMapMaker);
                    n_uiMapMaker.visible = member.isMapSign;
                    n_uiMapMaker.SetScale(1.2f, 1.2f);
                    // Bottom-center pivot puts the tag's tip, not its center, on the marked point.
                    n_uiMapMaker.SetPivot(0.5f, 1.0f, true);
                    if (member.isMapSign)
                    {
                        Vector2 mapPos = member.mapPos;
                        var tras = m_maxMapView.m_map.m_map.displayObject.gameObject.transform;
                        // Map-to-screen conversion: with mapPos.x 400, scale 0.703125 and
                        // localPosition.x 0, x = 281.25.
                        mapPos.x = mapPos.x * tras.transform.localScale.x + tras.localPosition.x;
                        mapPos.y = mapPos.y * tras.transform.localScale.y - tras.localPosition.y;
                        n_uiMapMaker.position = new Vector3(mapPos.x, mapPos.y, 0);
                        n_uiMapMaker.m_c1.selectedIndex = member.ColorIndex;
                    }
                    m_allMapTag.Add(member.memberName, n_uiMapMaker);
                }
            }

            mapSignMemberName.Clear();
            // Reuses the key list for the arrow dictionary for the same reason as above.
            mapSignMemberName.AddRange(m_allFlyArrow.Keys);
            foreach (var kv in mapSignMemberName)
            {
                UI_arrow mapSign = m_allFlyArrow[kv];
                
                if (!members.ContainsKey(kv))
                {
                    mapSign.Dispose();
                    m_allFlyArrow.Remove(kv);
                }
                else
                {
                    BattleTeamItemData teamItemData = members[kv];
                    mapSign.visible = teamItemData.IsInit;
                    mapSign.m_color_state.selectedIndex = teamItemData.ColorIndex;
                    mapSign.m_num.text = teamItemData.index.ToString();
                }
            }
            foreach (var member in members.Values)
            {
                if (!m_allFlyArrow.ContainsKey(member.memberName))
                {
                    // Arrows are centered on their point, ignore touches so map clicks reach the
                    // holder, and carry the member's index number.
                    UI_arrow n_uiArrow = (UI_arrow)UIPackage.CreateObject("hudBattlePVP1", "arrow").asCom;
                    m_maxMapView.m_map.AddChild(n_uiArrow);
                    n_uiArrow.visible = (member.IsInit);
                    n_uiArrow.SetPivot(0.5f, 0.5f, true);
                    n_uiArrow.SetScale(0.5f,0.5f);
                    n_uiArrow.m_color_state.selectedIndex = (member.ColorIndex);
                    n_uiArrow.displayObject.gameObject.name = member.memberName;
                    n_uiArrow.touchable = false;
                    n_uiArrow.m_num.text = member.index.ToString();
                    // Mode controller page 0 in single mode, 1 in any other battle mode;
                    // SetMemberFlyState applies the same rule when a jump ends.
                    int selectedIndex = BattleInfo.BattleMode == EBattleMode.Single ? 0 : 1;
                    n_uiArrow.m_mode_control.selectedIndex = selectedIndex;
                    m_allFlyArrow.Add(member.memberName, n_uiArrow);
                }
            }
            // Only the local player's tag removes its own sign on click; Clear first stops
            // repeated refreshes from stacking handlers.
            if (m_allMapTag.ContainsKey(m_localPlayerName))
            {
                m_allMapTag[m_localPlayerName].onClick.Clear();
                m_allMapTag[m_localPlayerName].onClick.Add(OnRemovePosTag);
            }
        }
        /// <summary>
        /// Called once from InitMap; Disposed undoes only the first registration.
        /// </summary>
        void RegisterListener()
        {
            NEventSystem.UI.AddListener(OnEvent);
            m_maxMapView.m_map.m_holder.onClick.Add(OnAddPosTag);
        }
        /// <summary>
        /// Returns null when no arrow exists for the name.
        /// </summary>
        public UI_arrow GetArrowObj(string name)
        {
            if (m_allFlyArrow.ContainsKey(name))
            {
                return m_allFlyArrow[name];
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// Returns null when no tag exists for the name.
        /// </summary>
        public UI_tagBtn GetTagObj(string name)
        {
            if (m_allMapTag.ContainsKey(name))
            {
                return m_allMapTag[name];
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// Converts a tap on the holder into map units by reversing the map-to-screen formula: x =
        /// (localX − localPosition.x)/scale and y = (localY + localPosition.y)/scale, e.g. localX
        /// 500, localPosition.x −220, scale 1.5 gives x = 480.
        /// </summary>
        private void OnAddPosTag(EventContext context)
        {
            //获得触摸信息在全局的位置
            InputEvent evt = (InputEvent)context.data;
            Vector2 touchPos = Vector2.zero;
            touchPos.x = evt.x;
            touchPos.y = evt.y;
            Vector2 tempPos = m_maxMapView.m_map.m_holder.GlobalToLocal(touchPos);
            //计算相对离家位置
            var tras = m_maxMapView.m_map.m_map.displayObject.gameObject.transform;
            tempPos.x -= tras.localPosition.x; 
            tempPos.y += tras.localPosition.y;
            
            tempPos.x /= tras.transform.localScale.x; 
            tempPos.y /= tras.transform.localScale.y;
            // The local tag and the mini map and ruler are refreshed before
            // BattleInfo.RefreshMemberMapsign records the new position, then the sign is sent.
            SetLocalMapTag();
            m_miniMap.RefreshMapTag();
            m_ruler.refreshMapTag();
            BattleInfo.RefreshMemberMapsign(m_localPlayerName, tempPos,1);
            BattleInfo.SendMapSign(false);
        }
        /// <summary>
        /// Clears the local sign by recording a negative position with flag 0 and sending it.
        /// </summary>
        private void OnRemovePosTag(EventContext context) 
        {
            BattleInfo.RefreshMemberMapsign(m_localPlayerName,new Vector2(-30, -30), 0);
            BattleInfo.SendMapSign(false);
        }
        /// <summary>
        /// Reapplies the stored bomb center and scale after the map transform changes; does nothing
        /// while the marker is missing or hidden.
        /// </summary>
        private void RefreshMaxBombPos()
        {
            if (_MaxMapBombCircle == null || _MaxMapBombCircle.displayObject == null || !_MaxMapBombCircle.visible)
            {
                return;
            }
            var tras = m_maxMapView.m_map.m_map.displayObject.gameObject.transform;
            //电圈拖拽坐标换算
            float x = ((1024-currentBombPoint.x) / 2) * tras.transform.localScale.x + tras.localPosition.x;
            float y = ((1024+currentBombPoint.y) / 2) * tras.transform.localScale.y - tras.localPosition.y;
            Vector3 nodePos = new Vector3(x, y, 0);
            _MaxMapBombCircle.position = nodePos;
            // Dividing by the base zoom 0.703125 makes the marker's on-screen size grow in step
            // with the map zoom.
            _MaxMapBombCircle.SetScale(currentBombScale * tras.transform.localScale.x / 0.703125f, currentBombScale * tras.transform.localScale.y / 0.703125f);
        }
        /// <summary>
        /// Events arriving while the view is hidden are dropped, so overlays can be stale until the
        /// next refresh after the view is shown.
        /// </summary>
        void OnEvent(EventKey key, params object[] event_data)
        {
            if (!m_maxMapView.visible)
            {
                
                return;
            }
            if (key.Equal(EventKeyUI.ReadyBomb))
            {
                var tras = m_maxMapView.m_map.m_map.displayObject.gameObject.transform;
                // If the marker was lost it is rebuilt under the view itself rather than the inner
                // map component.
                if (_MaxMapBombCircle == null || _MaxMapBombCircle.displayObject == null)
                {
                    DrawCircle(ref _MaxMapBombCircle, m_maxMapView, 1f);
                }
                // event_data[0] must be a Vector2 center in world units and event_data[1] an int
                // size; wrong types throw at the cast.
                var centerPos = (Vector2)event_data[0];
                currentBombPoint = centerPos;
                //电圈拖拽坐标换算
                var muban_len = (int)event_data[1];
                //消失电圈拖拽坐标换算
                float _changeScale = muban_len / 100f * 0.703125f;
                currentBombScale = _changeScale;
                // Same world-to-screen formula as the arrows: world x 100 gives (1024 − 100)/2 =
                // 462 map units before scaling.
                float x = ((1024 - centerPos.x) / 2) * tras.transform.localScale.x + tras.localPosition.x;
                float y = ((1024 + centerPos.y) / 2) * tras.transform.localScale.y - tras.localPosition.y;
                Vector3 nodePos = new Vector3(x, y, 0);
                _MaxMapBombCircle.touchable = false;
                _MaxMapBombCircle.position = nodePos;
                _MaxMapBombCircle.SetScale(_changeScale * tras.transform.localScale.x / 0.703125f, _changeScale * tras.transform.localScale.y / 0.703125f);
                _MaxMapBombCircle.visible = true;
            }
            else if (key.Equal(EventKeyUI.FinsihBomb))
            {
                // Assumes the marker exists; it is created in InitMap.
                _MaxMapBombCircle.visible = false;
            }
            else if (key.Equal(EventKeyUI.MemberStateChange))
            {
                // event_data[0] is the changed state and event_data[1] the member name; other
                // states are ignored.
                MemberNotifyUIState state = (MemberNotifyUIState)event_data[0];
                string memberName = (string)event_data[1];
                switch (state)
                {
                    case MemberNotifyUIState.UI_MapSign:
                        SetMemberMapPos(memberName);
                        break;
                    case MemberNotifyUIState.UI_FlyState:
                        SetMemberFlyState(memberName);
                        break;
                }
            }

        }
        /// <summary>
        /// Member whose position drives OnUpdate's guide line and circle checks; OnUpdate does
        /// nothing until it is set.
        /// </summary>
        BattleTeamItemData m_showMember;
        public void SetShowMember(BattleTeamItemData member) {
            m_showMember = member;
        }
        /// <summary>
        /// Shows the arrow only while the member is initialised and alive, and selects the
        /// controller page from the member's jump state cast to int.
        /// </summary>
        public void SetMemberFlyState(string name)
        {
            if (m_allFlyArrow.Count > 0 && m_allFlyArrow.ContainsKey(name))
            {
                var member = BattleInfo.GetMemberData(name);
                if (member == null)
                {
                    return;
                }
                m_allFlyArrow[name].visible = member.IsInit && !member.IsDead;
                m_allFlyArrow[name].m_c_State.selectedIndex = (int)(member.memberJump);
                // A jump state of 0 also resets the mode controller, since other jump pages may
                // change it.
                if ((int)member.memberJump == 0)
                {
                    int selectedIndex = BattleInfo.BattleMode == EBattleMode.Single ? 0 : 1;
                    m_allFlyArrow[name].m_mode_control.selectedIndex = selectedIndex;
                }
            }
        }
        /// <summary>
        /// Shows or hides a member's tag from isMapSign and moves it to the member's map position;
        /// names without a tag or without member data are skipped.
        /// </summary>
        private void SetMemberMapPos(string name)
        {
            if (m_allMapTag.Count > 0 && m_allMapTag.ContainsKey(name))
            {
                var member = BattleInfo.GetMemberData(name);
                if (member == null)
                {
                    return;
                }
                Vector2 mapPos = member.mapPos;
                bool hasMapSignBtn = member.isMapSign;
                m_allMapTag[name].visible = hasMapSignBtn;
                if (hasMapSignBtn)
                {
                    Vector2 memberMapPos = member.mapPos;
                    var tras = m_maxMapView.m_map.m_map.displayObject.gameObject.transform;
                    memberMapPos.x = memberMapPos.x * tras.transform.localScale.x + tras.localPosition.x;
                    memberMapPos.y = memberMapPos.y * tras.transform.localScale.y - tras.localPosition.y;
                    m_allMapTag[name].position = new Vector3(memberMapPos.x, memberMapPos.y, 0);
                    m_allMapTag[name].m_c1.selectedIndex = member.ColorIndex;
                }
            }
        }
        /// <summary>
        /// Swipe delta is added to x and subtracted from y because the map's localPosition.y is
        /// subtracted in the screen formula.
        /// </summary>
        void OnSwipeMove(EventContext context)
        {
            var swipeGesture = (SwipeGesture)context.sender;
            Vector3 delta = new Vector3(swipeGesture.delta.x, swipeGesture.delta.y, 0);
            var tras = m_maxMapView.m_map.m_map.displayObject.gameObject.transform;
            float x = tras.localPosition.x + delta.x;
            float y = tras.localPosition.y - delta.y;
            MaxMapMoveLimit(x,y);
            // Each pan or zoom calls BattleInfo.LockTag, then redraws arrows, guide and bomb
            // marker at the new transform.
            BattleInfo.LockTag();
            OnUpdate();
            RefreshMaxBombPos();
        }
        void OnPinch(EventContext context)
        {
            var pinchGesture = (PinchGesture)context.sender;
            var tras = m_maxMapView.m_map.m_map.displayObject.gameObject.transform;
            // Zoom stays between the base 0.703125 and 3.
            float scale = Mathf.Clamp(tras.localScale.x + pinchGesture.delta, 0.703125f, 3f);
            // Growth of the 1024-unit map in screen units, e.g. scale 1 → 1.5 gives 512.
            float sumOffset = (scale - tras.transform.localScale.x) * 1024;
            Vector2 offset = new Vector2(pinchGesture.touchCneter.x - tras.localPosition.x, pinchGesture.touchCneter.y + tras.localPosition.y);
            // Fraction of the map width under the pinch center; shifting by sumOffset × fraction
            // keeps that point under the fingers, e.g. fraction 0.5 moves x by −256.
            float offsetX = offset.x / (1024f * tras.transform.localScale.x);
            float offsetY = offset.y / (1024f * tras.transform.localScale.y);
            scale = Mathf.Clamp(scale, 0.7f, 3.9f);
            tras.transform.localScale = new Vector3(scale, scale, scale);
            MaxMapMoveLimit(tras.localPosition.x - sumOffset *offsetX, tras.localPosition.y + sumOffset * offsetY);
            BattleInfo.LockTag();
            OnUpdate();
            RefreshMaxBombPos();
        }
        /// <summary>
        /// Clamps the map so it still covers the 720-unit window: x in [−limit, 0] and y in [0,
        /// limit], where limit = scale × 1024 − 720, e.g. 1328 at scale 2 and 0 at the base zoom.
        /// </summary>
        void MaxMapMoveLimit(float x ,float y)
        {
            var tras = m_maxMapView.m_map.m_map.displayObject.gameObject.transform;
            float moveLimit = tras.localScale.x * 1024 - 720f;
            if (x > 0)
            {
                x = 0;
            }
            else if (x < -moveLimit)
            {
                x = -moveLimit;
            }
            if (y < 0)
            {
                y = 0;
            }
            else if (y > moveLimit)
            {
                y = moveLimit;
            }
            tras.localPosition = new Vector3(x, y);
            // The local tag is repositioned here, so every pan and zoom keeps it on its map point.
            SetLocalMapTag();
        }
        private string m_localPlayerName;
        /// <summary>
        /// Places, colors and shows or hides the local player's tag from BattleInfo; the tag must
        /// already exist in m_allMapTag, otherwise the indexer throws KeyNotFoundException.
        /// </summary>
        void SetLocalMapTag()
        {
            var memberData = BattleInfo.GetMemberData(m_localPlayerName);
            if (memberData == null)
            {
                return;
            }
            Vector2 mapPos = memberData.mapPos;
            var tras = m_maxMapView.m_map.m_map.displayObject.gameObject.transform;
            mapPos.x = mapPos.x * tras.transform.localScale.x + tras.localPosition.x;
            mapPos.y = mapPos.y * tras.transform.localScale.y - tras.localPosition.y;

            m_allMapTag[m_localPlayerName].position = new Vector3(mapPos.x, mapPos.y, 0);
            m_allMapTag[m_localPlayerName].m_c1.selectedIndex = memberData.ColorIndex;
            m_allMapTag[m_localPlayerName].visible = memberData.isMapSign;
        }
        /// <summary>
        /// Hides every tag but keeps them in the dictionary, so RefreshMapSign and SetMemberMapPos
        /// can show them again.
        /// </summary>
        public void clearTag() {
            foreach (var item in m_allMapTag)
            {
                item.Value.visible = false;
            }
        }

        /// <summary>
        /// Expects BattleInfo member data for every arrow key; a missing member gives a null
        /// dereference.
        /// </summary>
        private void RefreshFlyTransform(Transform map)
        {
            foreach (var item in m_allFlyArrow)
            {
                var player = item.Value;
                BattleTeamItemData member = BattleInfo.GetMemberData(item.Key);

                player.visible = member.IsInit && !member.IsDead;
                if (member.IsInit && !member.IsDead)
                {
                    // Arrow rotation uses the member's Y euler angle directly.
                    player.rotation = member.eulerAnglesY;
                    float mapPosX = (1024 - member.Position.x) / 2 * map.localScale.x + map.localPosition.x;
                    float mapPosY = (1024 + member.Position.z) / 2 * map.localScale.y - map.localPosition.y;
                    Vector3 mapPos = new Vector3(mapPosX, mapPosY, 0);
                    player.position = mapPos;
                }
            }
        }
        /// <summary>
        /// Per-frame redraw: arrows, then the shrinking danger circle (blue), the safe circle
        /// (white), the guide line from the shown member toward the safe circle, and the
        /// full-screen danger overlay.
        /// </summary>
        public void OnUpdate()
        {
            if (m_showMember == null)
            {
                return;
            }
            //更新小地图上的箭头指向
            var map = m_maxMapView.m_map.m_map.displayObject.gameObject.transform;
            RefreshFlyTransform(map);
            float mapPosX = (1024 - m_showMember.Position.x) / 2 * map.localScale.x + map.localPosition.x;
            float mapPosY = (1024 + m_showMember.Position.z) / 2 * map.localScale.y - map.localPosition.y;
            Vector3 pos = new Vector3(mapPosX, mapPosY, 0);
            // Circle drawing runs only while both timestamps are nonzero; otherwise the else
            // branch hides the circles and the guide.
            if (BattleInfo.CircleStartTimestamp != 0 && BattleInfo.CircleEndTimestamp != 0)
            {
                Vector3 dangerPos = new Vector3(BattleInfo.DangerCircle.m_pos.x * map.transform.localScale.x + map.localPosition.x, BattleInfo.DangerCircle.m_pos.y * map.transform.localScale.y - map.localPosition.y, 0);
                float dangerRad = BattleInfo.DangerCircle.m_radius * map.transform.localScale.x;
                float dangerWorldRad = BattleInfo.DangerCircle.world_radius;
                Vector2 dangerWorldPos = BattleInfo.DangerCircle.world_pos;
                if (TimeManager.ServerMiliSecondTimestamp > BattleInfo.CircleStartTimestamp)
                {
                    // rate is elapsed/duration clamped to 1 after the end, e.g. start 10000, end
                    // 20000, now 15000 gives 0.5; a danger radius of 300 and safe radius of 100
                    // then give 200.
                    float rate = 1f;
                    if (TimeManager.ServerMiliSecondTimestamp <= BattleInfo.CircleEndTimestamp)
                    {
                        rate = (float)(TimeManager.ServerMiliSecondTimestamp - BattleInfo.CircleStartTimestamp) / (BattleInfo.CircleEndTimestamp - BattleInfo.CircleStartTimestamp);
                    }
                    Vector3 realPos = (BattleInfo.SecurityCircle.m_pos - BattleInfo.DangerCircle.m_pos) * rate + BattleInfo.DangerCircle.m_pos;
                    Vector3 worldPos = (BattleInfo.SecurityCircle.world_pos - BattleInfo.DangerCircle.world_pos) * rate + BattleInfo.DangerCircle.world_pos;
                    float rad = (BattleInfo.DangerCircle.m_radius - BattleInfo.SecurityCircle.m_radius) * (1 - rate) + BattleInfo.SecurityCircle.m_radius;
                    float wRad = (BattleInfo.DangerCircle.world_radius - BattleInfo.SecurityCircle.world_radius) * (1 - rate) + BattleInfo.SecurityCircle.world_radius;
                    dangerWorldRad = wRad;

                    dangerPos = new Vector3(realPos.x * map.transform.localScale.x + map.localPosition.x, realPos.y * map.transform.localScale.y - map.localPosition.y, 0);
                    dangerWorldPos = worldPos;
                    SetBlueCircle(new Vector2(realPos.x, realPos.y), rad);
                    // Passes the current circle and the shown member's map position to the scene
                    // manager.
                    SceneObjectManager.SetCirleRadiusPos(rad,
                        realPos,
                        new Vector3(((1024 - m_showMember.Position.x) / 2), ((1024 + m_showMember.Position.z) / 2), 0));
                    dangerRad = rad * map.transform.localScale.y;
                }
                else // 画危险圈
                {
                    // Before shrinking starts, the blue circle shows the full danger circle.
                    SetBlueCircle(new Vector2(BattleInfo.DangerCircle.m_pos.x, BattleInfo.DangerCircle.m_pos.y), BattleInfo.DangerCircle.m_radius);
                }
                //画安全圈
                Vector3 securityPos = new Vector3(BattleInfo.SecurityCircle.m_pos.x * map.transform.localScale.x + map.localPosition.x, BattleInfo.SecurityCircle.m_pos.y * map.transform.localScale.y - map.localPosition.y, 0);
                float securityRad = BattleInfo.SecurityCircle.m_radius * map.transform.localScale.x;
                SetWhiteCircle(new Vector2(BattleInfo.SecurityCircle.m_pos.x, BattleInfo.SecurityCircle.m_pos.y), BattleInfo.SecurityCircle.m_radius);
                // The guide appears only when the shown member is outside the safe circle in
                // screen units and that circle has a positive radius.
                if (Vector2.Distance(pos, securityPos) > securityRad && BattleInfo.SecurityCircle.m_radius > 0)
                {
                    m_maxMapView.m_map.m_guide.visible = true;
                    Vector2 securityIntersectPos = BattleInfo.SecurityCircleIntersection(securityPos, pos, securityRad);
                    Vector2 dangerIntersectPos = BattleInfo.DangerCircleIntersection(securityPos, pos, dangerPos, dangerRad);
                    m_maxMapView.m_map.m_guide.position = securityPos;

                    Vector2 dir = dangerIntersectPos - securityIntersectPos;
                    if (dir != Vector2.zero)
                    {
                        // Atan2(x, y) measures from the vertical axis; the result is converted to
                        // degrees and negated for the guide rotation.
                        float tempResult = (float)Mathf.Atan2(dir.x, dir.y);
                        float res = tempResult * 180 / Mathf.PI;
                        m_maxMapView.m_map.m_guide.rotation = (-res);
                    }
                    //计算高度
                    pos.y = pos.y + 2 * map.transform.localPosition.y;
                    Vector2 securityCalculatePos = new Vector2(BattleInfo.SecurityCircle.m_pos.x * map.transform.localScale.x + map.localPosition.x,
                        BattleInfo.SecurityCircle.m_pos.y * map.transform.localScale.y + map.localPosition.y);
                    float height = Vector2.Distance(pos, securityCalculatePos);
                    m_maxMapView.m_map.m_guide.height = height;
                }
                else
                {
                    m_maxMapView.m_map.m_guide.visible = false;
                }

                Vector3 showMemberPos = m_showMember.Position;
                //当前自己所在的世界坐标在radius圈外
                m_duquan_pingmu.SetActive(Vector2.Distance(dangerWorldPos, new Vector2(showMemberPos.x, showMemberPos.z)) > dangerWorldRad && BattleInfo.HP > 0);
            }
            else
            {
                m_maxMapView.m_map.m_circleBlue.visible = false;
                m_maxMapView.m_map.m_circleWhite.visible = false;
                m_maxMapView.m_map.m_guide.visible = false;
            }
        }

        /// <summary>
        /// Shows both circles and draws them from the current danger and safe circles without
        /// interpolation.
        /// </summary>
        public void RefreshCircle()
        {
            m_maxMapView.m_map.m_circleBlue.visible = true;
            m_maxMapView.m_map.m_circleWhite.visible = true;
            var map = m_maxMapView.m_map.m_map.displayObject.gameObject.transform;
            //画危险圈
            SetBlueCircle(new Vector2(BattleInfo.DangerCircle.m_pos.x, BattleInfo.DangerCircle.m_pos.y), BattleInfo.DangerCircle.m_radius);
            //画安全圈
            SetWhiteCircle(new Vector2(BattleInfo.SecurityCircle.m_pos.x, BattleInfo.SecurityCircle.m_pos.y), BattleInfo.SecurityCircle.m_radius);

        }

        void SetBlueCircle(Vector2 pos,float radius) 
        {
            // Flips y for the shader, e.g. map y 300 becomes 724; the white circle uses the same
            // flip.
            pos.y = 1024 - pos.y;
            m_blueCircle.SetVector("_Pos", pos);
            m_blueCircle.SetFloat("_Radius", radius);
        }
        void SetWhiteCircle(Vector2 pos, float radius)
        {
            pos.y = 1024 - pos.y;
            m_whiteCircle.SetVector("_Pos", pos);
            m_whiteCircle.SetFloat("_Radius", radius);
        }
        /// <summary>
        /// Replaces the referenced field with a new hidden, half-alpha red ellipse of 100×100
        /// units, centered on its pivot, under the given parent.
        /// </summary>
        private void DrawCircle(ref GGraph _BombCircle, GComponent gParent, float scale = 1.0f)
        {
            _BombCircle = new GGraph();
            _BombCircle.shape.DrawEllipse(Color.red);
            Color tempColor = _BombCircle.shape.color;
            _BombCircle.color = new Color(tempColor.r, tempColor.g, tempColor.b, tempColor.a * 0.5f);
            gParent.AddChild(_BombCircle);
            _BombCircle.SetPivot(0.5f, 0.5f, true);
            _BombCircle.SetSize(100, 100);
            _BombCircle.SetScale(scale, scale);
            _BombCircle.visible = false;
        }
    }
}
