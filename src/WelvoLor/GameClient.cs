/*
 * Keeps the client's copy of server state. GameClient holds one current GameScene, whose
 * GameSceneObj entries are keyed by ident; named GameViews, each holding a list of GameViewObj;
 * and the player's ObjectID. Every holder derives from GameObj, which keeps a property dictionary
 * and named Records of typed columns and Var rows. A missing property, record, row or cell reads
 * as a shared empty Var, 0 or -1, without an exception. The message receiver fills these objects
 * through their internal fields, and other code reads them through the interface getters.
 */
using System.Collections.Generic;
using System.ComponentModel;
using WelvoLor.Interface;

namespace WelvoLor
{
    /// <summary>A record: typed columns and rows of values.</summary>
    class Record
    {
        /// <summary>
        /// One type per column, with the length giving the column count. Each row is its own Var
        /// array; the receiver sizes rows from the message, so GetRecordCols and the length of a
        /// row can differ.
        /// </summary>
        public int[] ColTypes;
        public readonly List<Var[]> Rows = new List<Var[]>();
    }

    /// <summary>
    /// Properties and records of one server object. A missing property, record or cell reads as an
    /// empty value (0 or ""), and a missing record has 0 rows.
    /// </summary>
    public class GameObj : IGameObj
    {
        /// <summary>
        /// A single shared instance is returned for every missing property or cell, so callers must
        /// not treat the returned Var as their own.
        /// </summary>
        static readonly Var s_Empty = new Var((int)VarType.None, null);

        readonly Dictionary<string, Var> m_Props = new Dictionary<string, Var>();
        /// <summary>
        /// Internal so that GameMsgReceiver can add and replace whole records directly; a record is
        /// replaced, not merged, when the same name arrives again.
        /// </summary>
        internal readonly Dictionary<string, Record> m_Records = new Dictionary<string, Record>();
        ObjectID m_ObjId;
        /// <summary>
        /// Starts empty, so a GameObj that was never given an id or ident reports "" as its ident.
        /// </summary>
        string m_Ident = string.Empty;
        int m_ConfigID;

        /// <summary>
        /// Raised only by UpdateProperty, with the property name; it is not raised for record
        /// changes or for SetObjId.
        /// </summary>
        public event PropertyChangedEventHandler PropChanged;

        /// <summary>Raises PropChanged when the value changed; returns whether it did.</summary>
        public bool UpdateProperty(ref string name, Var val)
        {
            Var old;
            // A name that is not present always counts as changed, even when the new value equals
            // the empty value. Otherwise the values are compared with Equals(val, false), the same
            // form FindRecordRow uses.
            bool changed = !m_Props.TryGetValue(name, out old) || !old.Equals(val, false);
            // The value is stored even when unchanged, so the dictionary always holds the latest
            // Var instance.
            m_Props[name] = val;
            if (changed && PropChanged != null)
            {
                PropChanged(this, new PropertyChangedEventArgs(name));
            }
            return changed;
        }

        Record Rec(string name)
        {
            Record rec;
            return m_Records.TryGetValue(name, out rec) ? rec : null;
        }

        public int GetRecordCols(string name) { Record rec = Rec(name); return rec == null ? 0 : rec.ColTypes.Length; }

        public int GetRecordRows(string name) { Record rec = Rec(name); return rec == null ? 0 : rec.Rows.Count; }

        public bool FindRecord(string name) { return m_Records.ContainsKey(name); }

        public int GetPropType(string name) { return QueryProp(name).Type; }

        public bool FindProp(string name) { return m_Props.ContainsKey(name); }

        public bool HasProp(string key) { return m_Props.ContainsKey(key); }

        public int GetRecordColType(string name, int col)
        {
            Record rec = Rec(name);
            // An unknown record, or a column outside 0..cols-1, gives 0.
            return rec != null && col >= 0 && col < rec.ColTypes.Length ? rec.ColTypes[col] : 0;
        }

        public int FindRecordRowCI(string name, int col, Var key, int begRow) { return FindRow(name, col, key, begRow, true); }

        public int FindRecordRow(string name, int col, Var key, int begRow) { return FindRow(name, col, key, begRow, false); }

        int FindRow(string name, int col, Var key, int begRow, bool ignoreCase)
        {
            Record rec = Rec(name);
            // A negative begRow starts at row 0, and an unknown record yields -1 at once. For
            // example, key 5 in rows [7],[5],[5] with begRow 2 returns 2, and with begRow 0 it
            // returns 1.
            for (int row = begRow < 0 ? 0 : begRow; rec != null && row < rec.Rows.Count; ++row)
            {
                // The column is checked against each row's own length, so a short row is skipped
                // rather than throwing.
                if (col >= 0 && col < rec.Rows[row].Length && rec.Rows[row][col].Equals(key, ignoreCase))
                {
                    return row;
                }
            }
            return -1;
        }

        public Var QueryRecord(string name, int row, int col)
        {
            Record rec = Rec(name);
            // Every bounds case, including a negative row or column, falls back to s_Empty, whose
            // typed getters give 0 or "".
            if (rec == null || row < 0 || row >= rec.Rows.Count || col < 0 || col >= rec.Rows[row].Length)
            {
                return s_Empty;
            }
            return rec.Rows[row][col];
        }

        public bool QueryRecordBool(string name, int row, int col) { return QueryRecord(name, row, col).GetBool(); }
        /// <summary>
        /// The cast keeps only the low byte, so a stored 300 reads as 44.
        /// </summary>
        public byte QueryRecordByte(string name, int row, int col) { return (byte)QueryRecord(name, row, col).GetInt(); }
        public int QueryRecordInt(string name, int row, int col) { return QueryRecord(name, row, col).GetInt(); }
        public long QueryRecordInt64(string name, int row, int col) { return QueryRecord(name, row, col).GetInt64(); }
        public float QueryRecordFloat(string name, int row, int col) { return QueryRecord(name, row, col).GetFloat(); }
        public double QueryRecordDouble(string name, int row, int col) { return QueryRecord(name, row, col).GetDouble(); }
        public string QueryRecordString(string name, int row, int col) { return QueryRecord(name, row, col).GetString(); }
        /// <summary>
        /// The cast keeps only the low 16 bits, so 70000 reads as 4464.
        /// </summary>
        public short QueryRecordWord(string name, int row, int col) { return (short)QueryRecord(name, row, col).GetInt(); }
        public ObjectID QueryRecordObject(string name, int row, int col) { return QueryRecord(name, row, col).GetObject(); }

        public Var QueryProp(string name)
        {
            Var v;
            // A null name is checked here, but Rec is not, so the record lookups throw on a null
            // name.
            return name != null && m_Props.TryGetValue(name, out v) ? v : s_Empty;
        }

        public bool QueryPropBool(string strPropName) { return QueryProp(strPropName).GetBool(); }
        public byte QueryPropByte(string strPropName) { return (byte)QueryProp(strPropName).GetInt(); }
        public short QueryPropWord(string strPropName) { return (short)QueryProp(strPropName).GetInt(); }
        public int QueryPropInt(string strPropName) { return QueryProp(strPropName).GetInt(); }
        public long QueryPropInt64(string strPropName) { return QueryProp(strPropName).GetInt64(); }
        public float QueryPropFloat(string strPropName) { return QueryProp(strPropName).GetFloat(); }
        public double QueryPropDouble(string strPropName) { return QueryProp(strPropName).GetDouble(); }
        public string QueryPropString(string strPropName) { return QueryProp(strPropName).GetString(); }
        public ObjectID QueryPropObject(string strPropName) { return QueryProp(strPropName).GetObject(); }

        public Var this[string prop] { get { return QueryProp(prop); } }

        public Var this[string rec, int row, int col] { get { return QueryRecord(rec, row, col); } }

        /// <summary>
        /// Appends every property name to result in dictionary order, without clearing what result
        /// already holds; args is not read.
        /// </summary>
        public void GetPropList(ref VarList args, ref VarList result)
        {
            foreach (string name in m_Props.Keys)
            {
                result.AddString(name);
            }
        }

        public void GetRecordList(ref VarList result)
        {
            foreach (string name in m_Records.Keys)
            {
                result.AddString(name);
            }
        }

        public string GetIdent() { return m_Ident; }

        public void SetIdent(string value) { m_Ident = value; }

        public ObjectID GetObjId() { return m_ObjId; }

        /// <summary>Also sets the ident to the id's text.</summary>
        public void SetObjId(ObjectID id)
        {
            // The ident is overwritten with the text of the id, so any ident set earlier is lost.
            m_ObjId = id;
            m_Ident = id.ToString();
        }

        public int GetConfigID() { return m_ConfigID; }

        public void SetConfigID(int configID) { m_ConfigID = configID; }
    }

    /// <summary>
    /// A scene object. Kind 0 is a thing, 1 a player's role, 2 a server-driven (AI) role.
    /// </summary>
    public class GameSceneObj : GameObj, IGameSceneObj
    {
        /// <summary>
        /// The Dest fields and m_Speed are set from MOVING messages after SetLocation has reset
        /// them.
        /// </summary>
        internal float m_X, m_Y, m_Z, m_Orient, m_DestX, m_DestY, m_DestZ, m_Speed;
        /// <summary>
        /// m_Kind comes from the u8 kind of an object message; m_Mode is 0 after SetLocation and is
        /// otherwise set by MOVING or AddSceneObj.
        /// </summary>
        internal int m_Mode, m_Kind;
        /// <summary>
        /// Holds the last NetShadowData that ProcessShadow stored; each FPS message replaces it.
        /// </summary>
        internal object m_Cached;

        public float GetPosiX() { return m_X; }
        public float GetPosiY() { return m_Y; }
        public float GetPosiZ() { return m_Z; }
        public float GetOrient() { return m_Orient; }
        public float GetDestX() { return m_DestX; }
        public float GetDestY() { return m_DestY; }
        public float GetDestZ() { return m_DestZ; }
        public float GetMoveSpeed() { return m_Speed; }
        public int GetMode() { return m_Mode; }

        /// <summary>Places the object standing still at the point.</summary>
        public void SetLocation(float x, float y, float z, float orient)
        {
            // The destination equals the position, and speed and mode are zeroed. Code that sets a
            // movement must call this first and assign the Dest, speed and mode fields afterwards,
            // or the movement is wiped.
            m_X = m_DestX = x;
            m_Y = m_DestY = y;
            m_Z = m_DestZ = z;
            m_Orient = orient;
            m_Speed = 0;
            m_Mode = 0;
        }

        public object GetCachedData() { return m_Cached; }

        /// <summary>
        /// Any kind other than 0 counts as a role, so kind 2 is both IsRole and IsAI.
        /// </summary>
        public bool IsRole { get { return m_Kind != 0; } }

        public bool IsAI { get { return m_Kind == 2; } }
    }

    public class GameScene : GameObj, IGameScene
    {
        /// <summary>
        /// Keyed by the ident text of each object's ObjectID; GameMsgReceiver removes entries
        /// directly on REMOVE_OBJECT.
        /// </summary>
        internal readonly Dictionary<string, GameSceneObj> m_Objects = new Dictionary<string, GameSceneObj>();

        /// <summary>Returns the object with this ident, adding an empty one when there is none.</summary>
        public GameSceneObj AddSceneObj(string ident)
        {
            GameSceneObj obj;
            // An existing object is returned as it is, so properties and records it already holds
            // survive a repeated add.
            if (!m_Objects.TryGetValue(ident, out obj))
            {
                obj = new GameSceneObj();
                // The object's id is parsed from the ident, and SetObjId then resets the ident to
                // the text of that id.
                obj.SetObjId(ObjectID.FromString(ident));
                m_Objects[ident] = obj;
            }
            return obj;
        }

        internal GameSceneObj Find(string ident)
        {
            GameSceneObj obj;
            // A null ident gives null instead of the exception a null dictionary key would raise.
            return ident != null && m_Objects.TryGetValue(ident, out obj) ? obj : null;
        }
    }

    public class GameViewObj : GameObj, IGameViewObj
    {
        public int TemplateID() { return GetConfigID(); }

        /// <summary>
        /// A view object without an Amount property reports 0.
        /// </summary>
        public int Num() { return QueryPropInt(NConst.ItemProperty.Amount); }

        /// <summary>The slot (EEquipPos) of the gun an attachment is on, -1 for none: BindWeaponPos is one-based.</summary>
        public int EquipIndex() { return QueryPropInt(NConst.EquipProperty.BindWeaponPos) - 1; }
    }

    public class GameView : GameObj, IGameView
    {
        /// <summary>
        /// A list, not a dictionary, so lookups by ident are linear, and the order is the order in
        /// which objects were added.
        /// </summary>
        internal readonly List<GameViewObj> m_Objects = new List<GameViewObj>();

        public void GetViewObjList(ref VarList result)
        {
            foreach (GameViewObj obj in m_Objects)
            {
                result.AddString(obj.GetIdent());
            }
        }

        public IGameViewObj GetViewObjByIdent(string ident)
        {
            // Returns the first object whose ident matches, or null when none does.
            return m_Objects.Find(o => o.GetIdent() == ident);
        }
    }

    public class GameClient : IGameClient
    {
        /// <summary>
        /// Replaced by a new GameScene on every ENTRY_SCENE, so a reference taken earlier keeps
        /// pointing at the old scene.
        /// </summary>
        internal GameScene m_Scene = new GameScene();
        internal ObjectID m_Player;
        internal readonly Dictionary<string, GameView> m_Views = new Dictionary<string, GameView>();

        public IGameScene GetCurrentScene() { return m_Scene; }

        public IGameSceneObj GetSceneObj(string ident) { return m_Scene.Find(ident); }

        /// <summary>
        /// Null when the player's object is not in the current scene, for example before
        /// ENTRY_SCENE has arrived.
        /// </summary>
        public IGameSceneObj GetCurrentPlayer() { return m_Scene.Find(m_Player.ToString()); }

        public ObjectID PlayerIdent() { return m_Player; }

        public bool IsPlayer(string ident) { return ident == m_Player.ToString(); }

        public IGameView GetView(string viewIdent)
        {
            GameView view;
            // A null or unknown view ident gives null.
            return viewIdent != null && m_Views.TryGetValue(viewIdent, out view) ? view : null;
        }

        public IGameViewObj GetViewObj(string viewIdent, string objIdent)
        {
            IGameView view = GetView(viewIdent);
            return view == null ? null : view.GetViewObjByIdent(objIdent);
        }

        public void AddSceneObj(VarList args, int configID)
        {
            // The argument layout is index 2 for the object id, 3 to 5 for the position, 6 to 8
            // for the destination and 9 for the speed; indexes 0 and 1 are not read.
            GameSceneObj obj = m_Scene.AddSceneObj(args.GetObject(2).ToString());
            obj.SetConfigID(configID);
            // SetLocation runs before the destination and speed are set, because it resets both;
            // orientation is always 0 here.
            obj.SetLocation(args.GetFloat(3), args.GetFloat(4), args.GetFloat(5), 0);
            obj.m_DestX = args.GetFloat(6);
            obj.m_DestY = args.GetFloat(7);
            obj.m_DestZ = args.GetFloat(8);
            obj.m_Speed = args.GetFloat(9);
            // Mode 1 is set last, overriding the 0 that SetLocation left.
            obj.m_Mode = 1;
        }
    }
}
