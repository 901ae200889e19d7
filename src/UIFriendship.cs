/*
 * Runs the friendship window, which shows a friend list built from the current player's friend
 * record and a search tab. The search tab shows either the one player found by a name search or
 * the recommended players sent by the server. UIFriendship owns the widgets and redraws both lists
 * when the friend record changes, when recommendations change and when a search reply arrives on
 * custom callback channel 50. FriendShipData is a singleton that holds the recommended players and
 * has helpers that send add, delete, search and recommend requests; each request carries a module
 * number and then a message type as its first two ints. FriendShipData's static RegistNetCallbacks
 * handles recommend replies and sends a reply for each incoming friend or delete-friend request
 * row, while the window's own handlers are added in OnInit and removed in OnDisposed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FairyGUI;
using NConfig;
using WelvoLor;
using WelvoLor.Interface;
using UnityEngine;
using NFramework;

/// <summary>
/// The window keeps its search state in two fields: searchResult holds the last reply code, or null
/// when no search is active, and searchData holds the player found by that search.
/// </summary>
public class UIFriendship : UIWindowTemplate<UIFriendship, NUIExport.UIFriendship.UI_main>
{
    /// <summary>
    /// This is the page index of controller m_c1 that shows the search tab, and OnTabChanged
    /// compares against it.
    /// </summary>
    private const int TAB_INDEX_SEARCH = 1;

    /// <summary>
    /// Null means the search list shows recommendations; otherwise it holds the last search reply
    /// code, which is also used as the page index of m_searchResult.
    /// </summary>
    private NConst.CustomMsg.FriendSearchResult? searchResult;
    /// <summary>
    /// Holds the player from the last successful search; it is set to null by not-exist or offline
    /// replies and by submitting an empty search.
    /// </summary>
    private FriendShipData.PlayerInfo searchData;

    public UIFriendship () : base (NUIExport.UIFriendship.UI_main.CreateInstance, ELifeScope.Scene)
    {
        NFramework.UIManager.AddPackage("UIFriendship", ELifeScope.Scene);
    }

    /// <summary>
    /// Only changes to the friend record matter here; both lists are redrawn because either one may
    /// show players from that record.
    /// </summary>
    private void GameManager_RecordChanged (WelvoLor.SocketEvent @event, ObjectID id, string gridName,
        WelvoLor.VarList rawArgs)
    {
        switch (gridName) {
            case FriendShipData.Record.FriendRecord:
                RefreshFriendList();
                RefreshSearchResult();
                break;
        }
    }

    /// <summary>
    /// searchResult is reset before base.OnInit so that any redraw triggered during setup shows
    /// recommendations; every subscription made here is removed in OnDisposed.
    /// </summary>
    protected override void OnInit ()
    {
        searchResult = null;
        base.OnInit();
        NEventSystem.UI.AddListener(OnEvent);
        NFramework.GameManager.RecordChanged += GameManager_RecordChanged;
        FriendShipData.Instance.RecommendPlayersChanged += RefreshSearchResult;

        RegistNetCallbacks();

        // 好友搜索
        var edit = mainComp.m_text_search.GetChild("title").asTextInput;
        edit.onFocusOut.Add(SearchInput_FocusOut);
        // The clear button empties the text and then runs the focus-out logic, so clearing an
        // active search goes back to fresh recommendations.
        mainComp.m_text_search.GetChild("clear").onClick.Add(ctx => {
            mainComp.m_text_search.text = string.Empty;
            SearchInput_FocusOut();
        });
        // 发送搜索请求
        mainComp.m_btn_search.onClick.Add(OnClickSearch);
        // `按下回车`等同于`点击搜索按钮`
        edit.onSubmit.Add(OnClickSearch);
        // 初始化好友列表
        mainComp.m_myFriendList.onAddedToStage.Add(self => RefreshFriendList());
        // 初始化搜索结果列表
        mainComp.m_searchResultList.onAddedToStage.Add(self => RefreshSearchResult());
        // 每次切换tab执行回调
        mainComp.m_c1.onChanged.Add(OnTabChanged);
        // This draws both lists once now, and the onAddedToStage handlers above redraw them each
        // time the lists are put back on stage.
        RefreshFriendList();
        RefreshSearchResult();
    }

    /// <summary>
    /// Reuses existing list children before creating new ones. For example, with 3 children and 5
    /// friends, the first 3 are reused, 2 are created and nothing is removed; with 5 children and 2
    /// friends, children 2 to 4 are removed. itemIndex ends equal to the friend count.
    /// </summary>
    private void RefreshFriendList ()
    {
        var player = NFramework.NetworkManager.GameClient.GetCurrentPlayer();
        var records = player.GetRecordRows(FriendShipData.Record.FriendRecord);
        // bool.ToString gives "True" or "False", so the controller's pages must have those names;
        // the page uses the raw row count, not the sorted list.
        mainComp.m_friendEmpty.selectedPage = (records == 0).ToString();
        int itemIndex = 0;
        int childCount = mainComp.m_myFriendList.numChildren;
        var friends = FriendShipData.Instance.ListFriendsSorted();
        foreach (var friend in friends) {
            NUIExport.UIFriendship.UI_FriendListItem item;
            if (itemIndex < childCount) {
                item = (NUIExport.UIFriendship.UI_FriendListItem)mainComp.m_myFriendList.GetChildAt(itemIndex++);
            } else {
                item = (NUIExport.UIFriendship.UI_FriendListItem)FairyGUI.UIPackage.CreateObjectFromURL(mainComp.m_myFriendList.defaultItem);
                mainComp.m_myFriendList.AddChild(item);
                ++itemIndex;
            }
            RenderPlayerItem(item, friend);
        }
        // An end index of -1 means up to the last child, and true disposes the removed items.
        mainComp.m_myFriendList.RemoveChildren(itemIndex, -1, true);
    }

    /// <summary>
    /// The source depends on the state: with an active search, it shows the found player or
    /// nothing; with no search, it shows recommendPlayers. Rows are then reused, created and
    /// removed as in RefreshFriendList.
    /// </summary>
    private void RefreshSearchResult ()
    {
        IEnumerable<FriendShipData.PlayerInfo> players;
        if (searchResult != null) {
            if (searchData != null) {
                // 如果还搜索出了玩家数据，就把玩家数据输出
                players = Enumerable.Repeat(searchData, 1);
            } else {
                // 否则返回空
                players = Enumerable.Empty<FriendShipData.PlayerInfo>();
            }
        } else {
            // 否则返回推荐玩家
            players = FriendShipData.Instance.recommendPlayers;
        }
        int itemIndex = 0;
        int childCount = mainComp.m_searchResultList.numChildren;
        foreach (var friend in players) {
            NUIExport.UIFriendship.UI_Friend_information item;
            if (itemIndex < childCount) {
                item = (NUIExport.UIFriendship.UI_Friend_information)mainComp.m_searchResultList.GetChildAt(itemIndex++);
            } else {
                item = (NUIExport.UIFriendship.UI_Friend_information)FairyGUI.UIPackage.CreateObjectFromURL(mainComp.m_searchResultList.defaultItem);
                mainComp.m_searchResultList.AddChild(item);
                ++itemIndex;
            }
            RenderPlayerItem(item, friend);
        }
        if (searchResult != null) {
            // The reply code's integer value selects the page, so the page order must follow the
            // enum; with no search, page 0 is shown.
            mainComp.m_searchResult.selectedIndex = (int)searchResult.Value;
        } else {
            mainComp.m_searchResult.selectedIndex = 0;
        }
        mainComp.m_searchResultList.RemoveChildren(itemIndex, -1, true);
    }

    /// <summary>
    /// This has the list item-renderer signature and ignores the index, so every row would show
    /// searchData.
    /// </summary>
    private void RenderSearchResultItem (int index, GObject obj)
    {
        var data = searchData;
        var item = obj as NUIExport.UIFriendship.UI_Friend_information;
        RenderPlayerItem(item, data);
    }

    /// <summary>
    /// The index goes straight into recommendPlayers, so it must be below that list's count.
    /// </summary>
    private void RenderRecommendPlayerItem (int index, GObject obj)
    {
        var data = FriendShipData.Instance.recommendPlayers[index];
        var item = obj as NUIExport.UIFriendship.UI_Friend_information;
        RenderPlayerItem(item, data);
    }

    private void RenderPlayerItem (NUIExport.UIFriendship.UI_Friend_information item, FriendShipData.PlayerInfo data)
    {
        // The raw status value is used as the page index here, unlike the friend list, which maps
        // it through State_UI.
        item.m_status.selectedIndex = data.status;
        item.m_level.text = data.level.ToString();
        item.m_name.text = data.name;
        item.m_btnAdd.onClick.Add(OnClickAddFriend);
        // The player name is stored on the item so that the button handlers can read it back
        // through the button's parent.
        item.data = data.name;
    }

    private void RenderPlayerItem (NUIExport.UIFriendship.UI_FriendListItem item, FriendShipData.PlayerInfo data)
    {
        // State_UI turns the status flags into pages 0 to 3: offline, online, in team and in game.
        item.m_online.selectedIndex = data.State_UI;
        item.m_title.text = data.name;
        item.m_btn_delete.onClick.Add(OnClickDeleteFriend);
        item.data = data.name;
    }

    private void OnClickAddFriend (EventContext ctx)
    {
        // The sender is the button, and its parent is the row whose data holds the player name.
        var obj = (GComponent)ctx.sender;
        var item = obj.parent;
        var name = item.data as string;
        if (string.IsNullOrEmpty(name)) {
            // With an empty name, only the row's GameObject is logged here, and AddFriend then
            // logs and returns without sending.
            Debug.LogError(item.displayObject.gameObject);
        }
        FriendShipData.AddFriend(name);
    }

    private void OnClickDeleteFriend (EventContext ctx)
    {
        var obj = (GComponent)ctx.sender;
        var item = obj.parent;
        var name = item.data as string;
        if (string.IsNullOrEmpty(name)) {
            Debug.LogError(item.displayObject.gameObject);
            return;
        }
        // The delete request is sent only from the confirm callback, which captures the name read
        // from the row.
        NUIInternal.UIMessageBox.Confirm(
            NConfig.Helper.Language("Friendship_Delete_title"),
            NConfig.Helper.Language("Friendship_Delete_body", name),
            () => { FriendShipData.DeleteFriend(name); });
    }

    /// <summary>
    /// A non-empty name sends a search request whose reply is handled by OnMessage_PlayerSearch; an
    /// empty name drops the search state and shows the current recommendations.
    /// </summary>
    private void OnClickSearch ()
    {
        var name = mainComp.m_text_search.text;
        if (!string.IsNullOrEmpty(name)) {
            int module = 511;
            var customType = NConst.CustomMsg.FriendCustom.FRIEND_SEARCH_PLAYER;
            var args = WelvoLor.VarList.Alloc();
            args.AddInt(module);
            args.AddInt((int)customType);
            args.AddString(name);
            NFramework.NetworkManager.SendCustom(customType.ToString(), ref args);
        } else {
            searchResult = null;
            searchData = null;
            RefreshSearchResult();
        }
    }

    /// <summary>
    /// This acts only when the box is empty and a search is active. The recommendations are cleared
    /// so old entries are not shown, and they come back through RecommendPlayersChanged when the
    /// fetch reply arrives.
    /// </summary>
    private void SearchInput_FocusOut ()
    {
        bool isEmpty = string.IsNullOrEmpty(mainComp.m_text_search.text);
        if (isEmpty) {
            if (searchResult != null) {
                searchResult = null;
                FriendShipData.Instance.FetchNearbyPlayers();
                FriendShipData.Instance.recommendPlayers.Clear();
                RefreshSearchResult();
            }
        }
    }

    private void OnTabChanged ()
    {
        // Each time the search tab is entered, a new fetch is sent and the old recommendations are
        // cleared.
        if (mainComp.m_c1.selectedIndex == TAB_INDEX_SEARCH) {
            FriendShipData.Instance.FetchNearbyPlayers();
            FriendShipData.Instance.recommendPlayers.Clear();
            RefreshSearchResult();
        }
    }

    /// <summary>
    /// Each subscription made in OnInit is removed here, so the window's handlers do not outlive
    /// it.
    /// </summary>
    protected override void OnDisposed ()
    {
        base.OnDisposed();
        NEventSystem.UI.DelListener(OnEvent);
        NFramework.GameManager.RecordChanged -= GameManager_RecordChanged;
        FriendShipData.Instance.RecommendPlayersChanged -= RefreshSearchResult;
        UnRegistNetCallbacks();
    }

    private void OnEvent (EventKey key, params object[] event_data)
    {
    }

    private void RegistNetCallbacks ()
    {
        // FriendShipData also registers on channel 50; each handler switches on the message type
        // and ignores types it does not handle.
        CustomSystem.RegistCustomCallback(50, OnMessage);
    }

    private void UnRegistNetCallbacks ()
    {
        CustomSystem.UnRegistCustomCallback(50, OnMessage);
    }

    private void OnMessage (WelvoLor.VarList args)
    {
        // The message type is the int at index 2, and its payload starts at index 3.
        var msg = (NConst.CustomMsg.FriendCustom)args.GetInt(2);
        switch (msg) {
            case NConst.CustomMsg.FriendCustom.FRIEND_SEARCH_PLAYER:
                OnMessage_PlayerSearch(args, 3);
                break;
        }
    }

    /// <summary>
    /// pos walks the reply in order: first the result code, then, on success, the name, level,
    /// photo and status. An unknown code throws before either field changes.
    /// </summary>
    private void OnMessage_PlayerSearch (WelvoLor.VarList args, int pos)
    {
        var searchRet = (NConst.CustomMsg.FriendSearchResult)args.GetInt(pos++);
        switch (searchRet) {
            case NConst.CustomMsg.FriendSearchResult.FRIEND_RESULT_SUCCEED:
                searchData = new FriendShipData.PlayerInfo {
                    name = args.GetString(pos++),
                    level = args.GetInt(pos++),
                    photo = args.GetString(pos++),
                    status = args.GetInt(pos++)
                };
                break;
            // These results clear searchData, so no player from an earlier search is shown for a
            // later miss.
            case NConst.CustomMsg.FriendSearchResult.FRIEND_RESULT_NOT_EXIST:
            case NConst.CustomMsg.FriendSearchResult.FRIEND_RESULT_OFFLINE:
                // 列表里没有这个玩家
                searchData = null;
                break;
            default:
                throw new ArgumentException();
        }
        // The reply code is stored only after the switch, so a throw leaves the previous state in
        // place.
        searchResult = searchRet;
        RefreshSearchResult();
    }
}

/// <summary>
/// Holds the recommended-player list shared with the window and reads friends from the current
/// player's friend record on each call.
/// </summary>
public class FriendShipData
{
    /// <summary>
    /// This is the single shared instance; the window and the static record handler both use it.
    /// </summary>
    public static readonly FriendShipData Instance = new FriendShipData();

    /// <summary>
    /// These are player fields as they arrive in search and recommend replies; friends built by
    /// ListFriends leave photo unset.
    /// </summary>
    public class PlayerInfo
    {
        public string name;
        public int level;
        public string photo;
        public int status;

        /// <summary>
        /// Status is a set of game-state flags, checked in priority order: not online gives 0,
        /// matching or fighting gives 3, in a team gives 2, and otherwise 1. For example, online
        /// with in-team and fighting both set gives 3.
        /// </summary>
        public int State_UI {
            get {
                var gameState = (NConst.GAME_STATE)status;
                if ((gameState & NConst.GAME_STATE.GAME_STATE_ON_LINE) == 0) {
                    return 0; // 下线
                }
                if ((gameState & (NConst.GAME_STATE.GAME_STATE_MATCHING | NConst.GAME_STATE.GAME_STATE_FIGHTING)) != 0) {
                    return 3; // 游戏中
                }
                if ((gameState & NConst.GAME_STATE.GAME_STATE_IN_TEAM) != 0) {
                    return 2; // 组队中
                }
                return 1; // 上线
            }
        }
    }

    /// <summary>
    /// This list is public and changed from outside: the window clears it before each fetch.
    /// </summary>
    public List<PlayerInfo> recommendPlayers = new List<PlayerInfo>();
    /// <summary>
    /// Raised after a recommend reply replaces the list, or after friends are removed from it.
    /// </summary>
    public event Action RecommendPlayersChanged;

    // 获取附近玩家（推荐好友）
    public void FetchNearbyPlayers ()
    {
        // The reply comes back on channel 50 as FRIEND_CUSTOM_RECOMMEND and is handled by the
        // callback in RegistNetCallbacks.
        int module = 511;
        var customType = NConst.CustomMsg.FriendCustom.FRIEND_CUSTOM_RECOMMEND;
        var args = WelvoLor.VarList.Alloc();
        args.AddInt(module);
        args.AddInt((int)customType);
        NFramework.NetworkManager.SendCustom(customType.ToString(), ref args);
    }

    // 注册网络消息回调
    public static void RegistNetCallbacks ()
    {
        // This lambda handles only recommend replies on channel 50; search replies on the same
        // channel are left to the window.
        WelvoLor.CustomSystem.RegistCustomCallback(50, (args) => {
            var msg = (NConst.CustomMsg.FriendCustom)args.GetInt(2);
            switch (msg) {
                case NConst.CustomMsg.FriendCustom.FRIEND_CUSTOM_RECOMMEND:
                    Instance.OnMessage_PlayerRecommend(args, 3);
                    break;
            }
        });
        NFramework.GameManager.RecordChanged += GameManager_RecordChanged;
    }

    private static void GameManager_RecordChanged (WelvoLor.SocketEvent @event, ObjectID id, string gridName,
        WelvoLor.VarList rawArgs)
    {
        // Record changes for any object other than the current player are ignored.
        if (id != NFramework.NetworkManager.GameClient.PlayerIdent()) {
            return;
        }
        switch (gridName) {
            case Record.BeRequestRecord: {
                var player = NFramework.NetworkManager.GameClient.GetCurrentPlayer();
                int rows = player.GetRecordRows(Record.BeRequestRecord);
                // The columns are read in record order; only the name and request type are used to
                // build the reply.
                for (int i = 0; i < rows; i++) {
                    int pos = 0;
                    var guid = player.QueryRecordInt64(Record.BeRequestRecord, i, pos++);
                    var name = player.QueryRecordString(Record.BeRequestRecord, i, pos++);
                    var dragonType = player.QueryRecordInt(Record.BeRequestRecord, i, pos++);
                    var sex = player.QueryRecordInt(Record.BeRequestRecord, i, pos++);
                    var requestType = player.QueryRecordInt(Record.BeRequestRecord, i, pos++);
                    var waitExpiredTime = player.QueryRecordInt64(Record.BeRequestRecord, i, pos++);
                    var otherName = player.QueryRecordString(Record.BeRequestRecord, i, pos++);
                    switch ((NConst.CustomMsg.REQUESTTYPE)requestType) {
                        case NConst.CustomMsg.REQUESTTYPE.REQUESTTYPE_FRIEND:
                        case NConst.CustomMsg.REQUESTTYPE.REQUESTTYPE_DELETE_FRIEND:
                            // The reply carries module 501, the request type, the requester's name
                            // and action 1, and it is keyed by the module number rather than the
                            // type name.
                            int module = 501;
                            int action = 1;
                            var args = WelvoLor.VarList.Alloc();
                            args.AddInt(module);
                            args.AddInt(requestType); // 由于requestType相等于customType，就偷个懒
                            args.AddString(name);
                            args.AddInt(action);
                            NFramework.NetworkManager.SendCustom(module.ToString(),
                                ref args);
                            break;
                    }
                }
                break;
            }
            case Record.FriendRecord: {
                // Only an added friend row triggers this, so a new friend drops out of the
                // recommendations.
                if (@event == WelvoLor.SocketEvent.E_ON_RECORD_ADD_ROW) {
                    Instance.RemoveFriendsFromRecommend();
                }
                break;
            }
        }
    }

    private void RemoveFriendsFromRecommend ()
    {
        // IsFriendByName scans the whole friend record for each recommended player, and the event
        // fires only when something was removed.
        int removed = recommendPlayers.RemoveAll(rec => IsFriendByName(rec.name));
        if (removed > 0 && RecommendPlayersChanged != null) {
            RecommendPlayersChanged();
        }
    }

    private void OnMessage_PlayerRecommend (WelvoLor.VarList args, int pos)
    {
        // The reply holds a count followed by that many groups of name, level, photo and status;
        // the list is replaced, not appended to.
        int count = args.GetInt(pos++);
        recommendPlayers.Clear();
        for (int i = 0; i < count; i++) {
            recommendPlayers.Add(new PlayerInfo {
                name = args.GetString(pos++),
                level = args.GetInt(pos++),
                photo = args.GetString(pos++),
                status = args.GetInt(pos++),
            });
        }
        if (RecommendPlayersChanged != null) {
            RecommendPlayersChanged();
        }
    }

    // 添加好友请求（要求对方验证）
    public static void AddFriend (string name)
    {
        // An empty name is logged as an exception and nothing is sent.
        if (string.IsNullOrEmpty(name)) {
            Debug.LogException(new ArgumentNullException());
            return;
        }
        var moduleType = 500;
        var requestType = NConst.CustomMsg.REQUESTTYPE.REQUESTTYPE_FRIEND; // 玩家向其他玩家发出请求
        var args = WelvoLor.VarList.Alloc();
        args.AddInt(moduleType);
        args.AddInt((int)requestType);
        args.AddString(name);
        NFramework.NetworkManager.SendCustom(requestType.ToString(), ref args);
    }

    // 删除好友请求（要求对方验证）
    public static void DeleteFriend (string name)
    {
        // Same check as AddFriend; the request differs only in its request type.
        if (string.IsNullOrEmpty(name)) {
            Debug.LogException(new ArgumentNullException());
            return;
        }
        var moduleType = 500;
        var requestType = NConst.CustomMsg.REQUESTTYPE.REQUESTTYPE_DELETE_FRIEND; // 玩家向其他玩家发出请求
        var args = WelvoLor.VarList.Alloc();
        args.AddInt(moduleType);
        args.AddInt((int)requestType);
        args.AddString(name);
        NFramework.NetworkManager.SendCustom(requestType.ToString(), ref args);
    }

    // 判断是否已是好友
    public bool IsFriendByName (string name)
    {
        var player = NFramework.NetworkManager.GameClient.GetCurrentPlayer();
        int rows = player.GetRecordRows(Record.FriendRecord);
        for (int i = 0; i < rows; i++) {
            // Column 1 holds the friend's name, the same position that ListFriends reads.
            string fname = player.QueryRecordString(Record.FriendRecord, i, 1);
            if (fname == name) {
                return true;
            }
        }
        return false;
    }

    // 获取所有好友信息
    public IEnumerable<PlayerInfo> ListFriends ()
    {
        // This is a lazy iterator, so the record is read each time the result is enumerated; of
        // the columns read, only name, level and online are kept.
        var player = NFramework.NetworkManager.GameClient.GetCurrentPlayer();
        int records = player.GetRecordRows(Record.FriendRecord);
        for (int i = 0; i < records; i++) {
            int pos = 0;
            var guid = player.QueryRecordInt64(Record.FriendRecord, i, pos++);
            var name = player.QueryRecordString(Record.FriendRecord, i, pos++);
            var level = player.QueryRecordInt(Record.FriendRecord, i, pos++);
            var sex = player.QueryRecordInt(Record.FriendRecord, i, pos++);
            var vipLevel = player.QueryRecordInt(Record.FriendRecord, i, pos++);
            var online = player.QueryRecordInt(Record.FriendRecord, i, pos++);
            yield return new PlayerInfo {
                name = name,
                level = level,
                status = online
            };
        }
    }

    public IEnumerable<PlayerInfo> ListFriendsSorted ()
    {
        // Friends with the lowest status bit set sort first, because true orders above false when
        // descending; ties are ordered by name. For example, an online "Bo" comes before an
        // offline "Al".
        return ListFriends().OrderByDescending(f => (f.status & 1) != 0).ThenBy(f => f.name);
    }

    /// <summary>
    /// These are the names of the player records read through GetRecordRows and QueryRecord*, and
    /// they are matched against gridName in the record-change handlers.
    /// </summary>
    public static class Record
    {
        public const string FriendRecord = "FriendRecord";
        public const string BeRequestRecord = "BeRequestRecord";
    }
}
