/*
 * Turns each framed server message into changes on the shared GameClient and then into
 * notifications. Process reads the code byte and updates the scene, its objects, a view or a
 * record before calling Fire, so handlers already see the new state. Fire sends the event through
 * NEventSystem.Net, then to the single callback registered for it, and collects the VarList
 * afterwards. A message naming an unknown scene object or view object is still read to its end
 * against a throwaway object, while an unknown view name creates the view. The role list is
 * rebuilt by LOGIN_SUCCEED; prop and record data change only through their Add methods.
 */
using System.Collections.Generic;
using WelvoLor.GameReceiver;
using WelvoLor.Interface;

namespace WelvoLor
{
    /// <summary>
    /// Parses the server messages (GlobalServerMsg code byte first), updates the GameClient and
    /// fires the callbacks. Bodies after the code byte (props = u16 count of name and tagged value;
    /// object = ObjectID, i32 config, u8 kind, f32 x y z orient, props, u16 count of records; record
    /// = name, u16 cols, u8 type per col, u16 rows, tagged cells; target = u8 kind 0 scene, 1 ObjectID,
    /// 2 view, 3 view and view object):
    /// LOGIN_SUCCEED u16 n, n role names; ERROR_CODE i32; ENTRY_SCENE player ObjectID, i32 config,
    /// scene props, player object; ADD_OBJECT object; REMOVE_OBJECT ObjectID; SCENE_PROPERTY u8 full,
    /// props; OBJECT_PROPERTY ObjectID, u8 full, props; CREATE_VIEW view, props; DELETE_VIEW view;
    /// VIEW_PROPERTY view, obj ("" = the view), props; VIEW_ADD view, obj, props, records;
    /// VIEW_REMOVE view, obj; RECORD_ADDROW target, name, i32 row (-1 appends), u16 rows, u16 cols,
    /// cells; RECORD_DELROW target, name, i32 row; RECORD_GRID target, name, i32 row, i32 col, value;
    /// RECORD_CLEAR target, name; CUSTOM VarList; SYSTEM_INFO VarList; LOCATION ObjectID, f32 x y z orient; MOVING
    /// ObjectID, f32 x y z, dest x y z, speed, orient, i32 mode; LINK_TO ObjectID, ObjectID; UNLINK
    /// ObjectID; FPS_CHARACTER_MOVING/EYE_FIELD/POSE ObjectID and the Sync2 Full/Eye/Status body.
    /// </summary>
    public class GameMsgReceiver : IGameReceiver
    {
        readonly GameClient m_Client;
        /// <summary>
        /// Holds at most one callback per event; RegisterCallBack overwrites and RemoveCallBack
        /// deletes.
        /// </summary>
        readonly Dictionary<SocketEvent, CallBack> m_CallBacks = new Dictionary<SocketEvent, CallBack>();
        /// <summary>
        /// Index-addressed; LOGIN_SUCCEED clears it and refills indexes 0..count-1.
        /// </summary>
        readonly List<RoleData> m_Roles = new List<RoleData>();
        readonly List<PropData> m_PropDatas = new List<PropData>();
        readonly List<RecData> m_RecDatas = new List<RecData>();
        IGameMsgHander m_MsgHandler;
        ICustomHandler m_CustomHandler;
        int m_MaxCustomArguments = 256;

        public GameMsgReceiver(GameClient client)
        {
            m_Client = client;
        }

        public void SetGameMsgHander(IGameMsgHander msgHandle) { m_MsgHandler = msgHandle; }
        public IGameMsgHander GetGameMsgHandler() { return m_MsgHandler; }
        public void SetCustomHandler(ICustomHandler msgHandle) { m_CustomHandler = msgHandle; }
        public ICustomHandler GetCustomHandler() { return m_CustomHandler; }
        public void SetMaxCustomArguments(int value) { m_MaxCustomArguments = value; }
        public int GetMaxCustomArguments() { return m_MaxCustomArguments; }

        /// <summary>A later registration for the same event replaces the earlier one.</summary>
        public bool RegisterCallBack(SocketEvent e, CallBack callBack)
        {
            m_CallBacks[e] = callBack;
            return true;
        }

        public bool RemoveCallBack(SocketEvent e) { return m_CallBacks.Remove(e); }

        public bool ClearAll()
        {
            m_CallBacks.Clear();
            return true;
        }

        public bool DumpMsgStat(string file_name) { return false; }

        public uint GetBeatInterval() { return 0; }

        public void AddRoleData(int index, ref RoleData roleData) { Put(m_Roles, index, roleData); }
        public void AddPropData(int index, ref PropData propData) { Put(m_PropDatas, index, propData); }
        public void AddRecData(int index, ref RecData recData) { Put(m_RecDatas, index, recData); }

        /// <summary>
        /// Grows the list with default entries up to index, then overwrites that slot. For example,
        /// index 3 on an empty list adds four defaults and sets the last. A negative index skips
        /// the loop and the assignment throws ArgumentOutOfRangeException.
        /// </summary>
        static void Put<T>(List<T> list, int index, T data)
        {
            while (list.Count <= index) list.Add(default(T));
            list[index] = data;
        }

        /// <summary>
        /// An index past the end gives an empty RoleData, while the prop and record getters below
        /// throw on any index out of range.
        /// </summary>
        public RoleData GetRoleData(int index) { return index < m_Roles.Count ? m_Roles[index] : default(RoleData); }
        public PropData GetPropDataByIndex(int index) { return m_PropDatas[index]; }
        public RecData GetRecDataByIndex(int index) { return m_RecDatas[index]; }
        public int GetRoleCount() { return m_Roles.Count; }
        public int GetPropDataCount() { return m_PropDatas.Count; }
        public int GetRecDataCount() { return m_RecDatas.Count; }

        /// <summary>
        /// Triggers EventKeyNet.SocketEvent, then the registered callback; the args are collected
        /// afterwards.
        /// </summary>
        internal void Fire(SocketEvent e, VarList args)
        {
            // The finally block returns args even when a handler throws; the exception still
            // reaches Dispatch, which logs it. Handlers must not keep args after they return.
            try
            {
                NEventSystem.Net.Trigger(EventKeyNet.SocketEvent, new SocketEventArg { e = e, args = args });
                CallBack cb;
                if (m_CallBacks.TryGetValue(e, out cb))
                {
                    // The callback runs after every NEventSystem listener, and sees the same args
                    // instance.
                    cb(args);
                }
            }
            finally
            {
                args.Collect();
            }
        }

        /// <summary>
        /// An int goes in as an int, a Var as itself, and anything else is cast to string, so a
        /// float or another type throws InvalidCastException.
        /// </summary>
        static VarList L(params object[] values)
        {
            VarList args = VarList.Alloc();
            foreach (object v in values)
            {
                if (v is int) args.AddInt((int)v);
                else if (v is Var) args.Add((Var)v);
                else args.AddString((string)v);
            }
            return args;
        }

        /// <summary>Reads a props block into obj; returns the changed names with their old values.</summary>
        static List<KeyValuePair<string, Var>> ReadProps(StreamByteReader r, GameObj obj)
        {
            // Only real changes are listed, in message order, each with its value from before the
            // update. For example, hp 100 updated to 80 gives ("hp", 100), and 80 again gives
            // nothing.
            var changed = new List<KeyValuePair<string, Var>>();
            for (int n = r.ReadUInt16(); n > 0; --n)
            {
                string name = r.ReadString();
                // The old value is read before UpdateProperty overwrites it; a property that was
                // not there reads as the shared empty Var.
                Var old = obj.QueryProp(name);
                if (obj.UpdateProperty(ref name, r.ReadVar()))
                {
                    changed.Add(new KeyValuePair<string, Var>(name, old));
                }
            }
            return changed;
        }

        static void ReadRecords(StreamByteReader r, GameObj obj)
        {
            for (int n = r.ReadUInt16(); n > 0; --n)
            {
                string name = r.ReadString();
                // A record of the same name is replaced wholesale, dropping its old rows.
                Record rec = new Record { ColTypes = new int[r.ReadUInt16()] };
                // Each column type is read as one byte, in column order, and every row then holds
                // exactly that many cells.
                for (int c = 0; c < rec.ColTypes.Length; ++c) rec.ColTypes[c] = r.ReadInt8();
                for (int rows = r.ReadUInt16(); rows > 0; --rows) rec.Rows.Add(ReadRow(r, rec.ColTypes.Length));
                obj.m_Records[name] = rec;
            }
        }

        static Var[] ReadRow(StreamByteReader r, int cols)
        {
            Var[] row = new Var[cols];
            for (int c = 0; c < cols; ++c) row[c] = r.ReadVar();
            return row;
        }

        GameSceneObj ReadSceneObj(StreamByteReader r)
        {
            // Reuses an object already in the scene, so its properties that are not in this
            // message stay, and its other records are kept.
            GameSceneObj obj = m_Client.m_Scene.AddSceneObj(r.ReadObject().ToString());
            obj.SetConfigID(r.ReadInt32());
            obj.m_Kind = r.ReadInt8();
            // Placing the object resets any destination, speed and mode it had.
            obj.SetLocation(r.ReadFloat(), r.ReadFloat(), r.ReadFloat(), r.ReadFloat());
            ReadProps(r, obj);
            ReadRecords(r, obj);
            return obj;
        }

        /// <summary>An object the scene does not hold is read into a scratch object and dropped.</summary>
        GameSceneObj FindSceneObj(StreamByteReader r)
        {
            // The scratch object has an empty ident, so events fired for an unknown object carry
            // "" as the ident. Reading into it consumes the fields, so the later reads of the same
            // message stay aligned.
            return m_Client.m_Scene.Find(r.ReadObject().ToString()) ?? new GameSceneObj();
        }

        GameView View(string ident)
        {
            GameView view;
            if (!m_Client.m_Views.TryGetValue(ident, out view))
            {
                // Any message that names a view creates it when missing, including VIEW_PROPERTY,
                // VIEW_REMOVE and record messages.
                m_Client.m_Views[ident] = view = new GameView();
                view.SetIdent(ident);
            }
            return view;
        }

        public void Process(byte[] body)
        {
            StreamByteReader r = new StreamByteReader(body);
            GameScene scene = m_Client.m_Scene;
            // A code without a case here is read and ignored, and no event fires.
            switch ((GlobalServerMsg)r.ReadInt8())
            {
                case GlobalServerMsg.SERVER_LOGIN_SUCCEED:
                {
                    m_Roles.Clear();
                    int count = r.ReadUInt16();
                    for (int i = 0; i < count; ++i)
                    {
                        RoleData role = new RoleData { Name = r.ReadString() };
                        AddRoleData(i, ref role);
                    }
                    // The argument is the role count, and the names are read from GetRoleData.
                    Fire(SocketEvent.E_ON_LOGIN_SUCCEED, L(count));
                    break;
                }
                case GlobalServerMsg.SERVER_ERROR_CODE:
                    Fire(SocketEvent.E_ON_ERROR_CODE, L(r.ReadInt32()));
                    break;
                case GlobalServerMsg.SERVER_ENTRY_SCENE:
                    // The old scene and all views are dropped before anything is read, so the
                    // player object is created in the new scene. No ADD_OBJECT events fire for it,
                    // only ENTRY_SCENE.
                    m_Client.m_Scene = scene = new GameScene();
                    m_Client.m_Views.Clear();
                    m_Client.m_Player = r.ReadObject();
                    scene.SetConfigID(r.ReadInt32());
                    ReadProps(r, scene);
                    ReadSceneObj(r);
                    Fire(SocketEvent.E_ON_ENTRY_SCENE, L());
                    break;
                case GlobalServerMsg.SERVER_EXIT_SCENE:
                    Fire(SocketEvent.E_ON_EXIT_SCENE, L());
                    break;
                case GlobalServerMsg.SERVER_ADD_OBJECT:
                    Fire(SocketEvent.E_ON_ADD_OBJECT, L(ReadSceneObj(r).GetIdent()));
                    break;
                case GlobalServerMsg.SERVER_REMOVE_OBJECT:
                {
                    string ident = r.ReadObject().ToString();
                    // Fired while the object is still in the scene, so handlers can still read it;
                    // the second event follows its removal.
                    Fire(SocketEvent.E_ON_BEFORE_REMOVE_OBJECT, L(ident));
                    scene.m_Objects.Remove(ident);
                    Fire(SocketEvent.E_ON_REMOVE_OBJECT, L(ident));
                    break;
                }
                case GlobalServerMsg.SERVER_SCENE_PROPERTY:
                {
                    bool full = r.ReadInt8() != 0;
                    var changed = ReadProps(r, scene);
                    // A full update fires one event with no arguments; a partial one fires a
                    // change event per changed name, with "" in the scene's ident slot.
                    if (full)
                    {
                        Fire(SocketEvent.E_ON_SCENE_PROPERTY, L());
                        break;
                    }
                    foreach (var kv in changed) Fire(SocketEvent.E_ON_SCENE_PROPERTY_CHANGE, L(string.Empty, kv.Key));
                    break;
                }
                case GlobalServerMsg.SERVER_OBJECT_PROPERTY:
                {
                    GameSceneObj obj = FindSceneObj(r);
                    bool full = r.ReadInt8() != 0;
                    var changed = ReadProps(r, obj);
                    if (full)
                    {
                        Fire(SocketEvent.E_ON_SCENEOBJECT_PROPERTY, L(obj.GetIdent()));
                        break;
                    }
                    foreach (var kv in changed) Fire(SocketEvent.E_ON_SCENEOBJECT_PROPERTY_CHANGE, L(obj.GetIdent(), kv.Key));
                    break;
                }
                case GlobalServerMsg.SERVER_CREATE_VIEW:
                {
                    GameView view = View(r.ReadString());
                    ReadProps(r, view);
                    Fire(SocketEvent.E_ON_CREATE_VIEW, L(view.GetIdent()));
                    break;
                }
                case GlobalServerMsg.SERVER_DELETE_VIEW:
                {
                    string ident = r.ReadString();
                    m_Client.m_Views.Remove(ident);
                    Fire(SocketEvent.E_ON_DELETE_VIEW, L(ident));
                    break;
                }
                case GlobalServerMsg.SERVER_VIEW_PROPERTY:
                {
                    GameView view = View(r.ReadString());
                    string objIdent = r.ReadString();
                    // An empty object ident means the properties belong to the view itself.
                    if (objIdent.Length == 0)
                    {
                        foreach (var kv in ReadProps(r, view)) Fire(SocketEvent.E_ON_VIEW_PROPERTY_CHANGED, L(view.GetIdent(), kv.Key));
                        break;
                    }
                    // The view object is cast to GameObj so that an unknown ident can fall back to
                    // a scratch GameViewObj; the event still carries the ident from the message.
                    GameObj obj = (GameObj)view.GetViewObjByIdent(objIdent) ?? new GameViewObj();
                    foreach (var kv in ReadProps(r, obj))
                    {
                        // The fourth argument is the old value read as an int, so a string or
                        // float property reports its GetInt form.
                        Fire(SocketEvent.E_ON_VIEW_OBJECT_PROPERTY_CHANGE, L(view.GetIdent(), objIdent, kv.Key, kv.Value.GetInt()));
                    }
                    break;
                }
                case GlobalServerMsg.SERVER_VIEW_ADD:
                {
                    GameView view = View(r.ReadString());
                    string objIdent = r.ReadString();
                    // An existing object is updated in place, not duplicated, and keeps its
                    // position in the list.
                    GameViewObj obj = (GameViewObj)view.GetViewObjByIdent(objIdent);
                    if (obj == null)
                    {
                        view.m_Objects.Add(obj = new GameViewObj());
                        obj.SetIdent(objIdent);
                    }
                    ReadProps(r, obj);
                    ReadRecords(r, obj);
                    // Runs after the properties are read, so the config id follows this message's
                    // ConfigID value; without that property it becomes 0.
                    obj.SetConfigID(obj.QueryPropInt(NConst.ItemProperty.ConfigID));
                    Fire(SocketEvent.E_ON_VIEW_ADD, L(view.GetIdent(), objIdent));
                    break;
                }
                case GlobalServerMsg.SERVER_VIEW_REMOVE:
                {
                    GameView view = View(r.ReadString());
                    string objIdent = r.ReadString();
                    // For an unknown ident the scratch object is removed, which matches nothing,
                    // and the event reports template 0 and amount 0.
                    GameViewObj obj = (GameViewObj)view.GetViewObjByIdent(objIdent) ?? new GameViewObj();
                    view.m_Objects.Remove(obj);
                    // The template and amount are read from the removed object, which the local
                    // still references after the list removal.
                    Fire(SocketEvent.E_ON_VIEW_REMOVE, L(view.GetIdent(), objIdent, obj.TemplateID(), obj.Num()));
                    break;
                }
                case GlobalServerMsg.SERVER_RECORD_ADDROW:
                case GlobalServerMsg.SERVER_RECORD_DELROW:
                case GlobalServerMsg.SERVER_RECORD_GRID:
                case GlobalServerMsg.SERVER_RECORD_CLEAR:
                    // body[0] is the code byte Process already consumed, so the reader continues
                    // at the owner kind.
                    ProcessRecord((GlobalServerMsg)body[0], r);
                    break;
                case GlobalServerMsg.SERVER_CUSTOM:
                {
                    // Fire collects this list, so it is allocated once per message and not reused.
                    VarList args = VarList.Alloc();
                    r.ReadVarList(args);
                    Fire(SocketEvent.E_ON_CUSTOM, args);
                    break;
                }
                case GlobalServerMsg.SERVER_SYSTEM_INFO:
                {
                    VarList args = VarList.Alloc();
                    r.ReadVarList(args);
                    Fire(SocketEvent.E_ON_SYSTEM_INFO, args);
                    break;
                }
                case GlobalServerMsg.SERVER_LOCATION:
                {
                    GameSceneObj obj = FindSceneObj(r);
                    obj.SetLocation(r.ReadFloat(), r.ReadFloat(), r.ReadFloat(), r.ReadFloat());
                    Fire(SocketEvent.E_ON_LOCATION, L(obj.GetIdent()));
                    break;
                }
                case GlobalServerMsg.SERVER_MOVING:
                {
                    GameSceneObj obj = FindSceneObj(r);
                    // The reset by SetLocation comes first; the fields after it are read in wire
                    // order, so orientation comes after speed, and then the mode.
                    obj.SetLocation(r.ReadFloat(), r.ReadFloat(), r.ReadFloat(), 0);
                    obj.m_DestX = r.ReadFloat();
                    obj.m_DestY = r.ReadFloat();
                    obj.m_DestZ = r.ReadFloat();
                    obj.m_Speed = r.ReadFloat();
                    obj.m_Orient = r.ReadFloat();
                    obj.m_Mode = r.ReadInt32();
                    Fire(SocketEvent.E_ON_MOVING, L(obj.GetIdent()));
                    break;
                }
                case GlobalServerMsg.SERVER_LINK_TO:
                    // C# evaluates arguments left to right, so the first id read from the message
                    // is the first argument.
                    Fire(SocketEvent.E_ON_LINK_TO, L(r.ReadObject().ToString(), r.ReadObject().ToString()));
                    break;
                case GlobalServerMsg.SERVER_UNLINK:
                    Fire(SocketEvent.E_ON_UN_LINK, L(r.ReadObject().ToString()));
                    break;
                case GlobalServerMsg.SERVER_FPS_CHARACTER_MOVING:
                    ProcessShadow(r, NShadowTrace.NetShadowData.ModeMove, SocketEvent.E_ON_FPS_CHARACTER_MOVING);
                    break;
                case GlobalServerMsg.SERVER_FPS_CHARACTER_EYE_FIELD:
                    ProcessShadow(r, NShadowTrace.NetShadowData.ModeEyeFieldRotate, SocketEvent.E_ON_FPS_CHARACTER_EYE_FIELD);
                    break;
                case GlobalServerMsg.SERVER_FPS_CHARACTER_POSE:
                    ProcessShadow(r, NShadowTrace.NetShadowData.ModeStatus, SocketEvent.E_ON_FPS_CHARACTER_POSE);
                    break;
            }
        }

        void ProcessShadow(StreamByteReader r, int mode, SocketEvent e)
        {
            GameSceneObj obj = FindSceneObj(r);
            // A fresh data object is taken for each message and replaces the previous one in
            // m_Cached.
            NShadowTrace.NetShadowData data = NShadowTrace.NetShadowData.Alloc();
            data.FromStreamByte(mode, ref r);
            obj.m_Cached = data;
            Fire(e, L(obj.GetIdent()));
        }

        void ProcessRecord(GlobalServerMsg code, StreamByteReader r)
        {
            VarList args = VarList.Alloc();
            GameObj owner;
            int kind = r.ReadInt8();
            if (kind == 0)
            {
                // A scene owner adds no ident; kind 1 adds the object ident, kind 2 the view
                // ident, and kind 3 both the view and the object idents. The record name follows
                // in every case.
                owner = m_Client.m_Scene;
            }
            else if (kind == 1)
            {
                owner = FindSceneObj(r);
                args.AddString(owner.GetIdent());
            }
            else
            {
                GameView view = View(r.ReadString());
                args.AddString(view.GetIdent());
                owner = view;
                if (kind == 3)
                {
                    string objIdent = r.ReadString();
                    args.AddString(objIdent);
                    // An unknown view object falls back to a scratch owner with no records, so rec
                    // stays null below.
                    owner = (GameObj)view.GetViewObjByIdent(objIdent) ?? new GameViewObj();
                }
            }
            // The CLEAR, ADD_ROW, REMOVE_ROW and GRID events of each owner kind are consecutive.
            SocketEvent[] bases = { SocketEvent.E_ON_SCENE_RECORD_CLEAR, SocketEvent.E_ON_RECORD_CLEAR, SocketEvent.E_ON_VIEW_RECORD_CLEAR, SocketEvent.E_ON_VIEWOBJ_RECORD_CLEAR };
            string name = r.ReadString();
            args.AddString(name);
            Record rec;
            // The record may be missing, and each branch handles null.
            owner.m_Records.TryGetValue(name, out rec);
            int offset = 0;
            switch (code)
            {
                case GlobalServerMsg.SERVER_RECORD_ADDROW:
                {
                    offset = 1;
                    // The rows are read before the record is looked at, so the message is consumed
                    // whatever happens after.
                    int row = r.ReadInt32(), rows = r.ReadUInt16(), cols = r.ReadUInt16();
                    List<Var[]> added = new List<Var[]>();
                    for (int i = 0; i < rows; ++i) added.Add(ReadRow(r, cols));
                    if (rec == null)
                    {
                        owner.m_Records[name] = rec = new Record { ColTypes = new int[cols] };
                        // A new record takes its column types from the Var types of the first
                        // added row; with 0 rows every type stays 0.
                        for (int c = 0; rows > 0 && c < cols; ++c) rec.ColTypes[c] = added[0][c].Type;
                    }
                    // An index outside 0..count appends. For example, with 3 rows, both -1 and 7
                    // become 3, and the event then reports 3 with the added count.
                    if (row < 0 || row > rec.Rows.Count) row = rec.Rows.Count;
                    rec.Rows.InsertRange(row, added);
                    args.AddInt(row);
                    args.AddInt(rows);
                    break;
                }
                case GlobalServerMsg.SERVER_RECORD_DELROW:
                {
                    offset = 2;
                    int row = r.ReadInt32();
                    args.AddInt(row);
                    // An out-of-range row still fires the event, but with only the row index after
                    // the name; otherwise the deleted cells follow it.
                    if (rec != null && row >= 0 && row < rec.Rows.Count)
                    {
                        foreach (Var v in rec.Rows[row]) args.Add(v);
                        rec.Rows.RemoveAt(row);
                    }
                    break;
                }
                case GlobalServerMsg.SERVER_RECORD_GRID:
                {
                    offset = 3;
                    int row = r.ReadInt32(), col = r.ReadInt32();
                    Var v = r.ReadVar();
                    // The value has already been read, so an out-of-range cell is skipped without
                    // breaking the read, and the event fires anyway.
                    if (rec != null && row >= 0 && row < rec.Rows.Count && col >= 0 && col < rec.Rows[row].Length)
                    {
                        rec.Rows[row][col] = v;
                    }
                    args.AddInt(row);
                    args.AddInt(col);
                    break;
                }
                default:
                    // CLEAR keeps the record and its column types and only removes the rows;
                    // offset 0 selects the CLEAR event.
                    if (rec != null) rec.Rows.Clear();
                    break;
            }
            // For example, a GRID on a view record (kind 2, offset 3) fires E_ON_VIEW_RECORD_CLEAR
            // + 3, the view's GRID event.
            Fire(bases[kind] + offset, args);
        }
    }
}
