/*
 * Gives read access to a game object's named properties and its records, which are tables
 * addressed by name, row and column. It also reads and sets the object's ident, object id and
 * config id. Typed queries return a single value as bool, byte, short, int, long, float, double,
 * string or ObjectID, alongside untyped Var forms and two indexers that take the same arguments.
 * Changes are announced through PropChanged, a standard property-change event.
 */
using System.ComponentModel;

namespace WelvoLor.Interface
{
    public interface IGameObj
    {
        #region Property
        /// <summary>
        /// The name is passed by reference, so an implementation is able to replace it.
        /// </summary>
        bool UpdateProperty(ref string name, Var val);

        int GetRecordCols(string name);

        int GetRecordRows(string name);

        bool FindRecord(string name);

        int GetPropType(string name);

        bool FindProp(string name);

        int GetRecordColType(string name, int col);

        /// <summary>
        /// Both row searches take a record name, a column, a Var key to match and begRow.
        /// </summary>
        int FindRecordRowCI(string name, int col, Var key, int begRow);

        int FindRecordRow(string name, int col, Var key, int begRow);

        Var QueryRecord(string name, int row, int col);

        bool QueryRecordBool(string name, int row, int col);

        byte QueryRecordByte(string name, int row, int col);

        int QueryRecordInt(string name, int row, int col);

        long QueryRecordInt64(string name, int row, int col);

        float QueryRecordFloat(string name, int row, int col);

        double QueryRecordDouble(string name, int row, int col);

        string QueryRecordString(string name, int row, int col);

        short QueryRecordWord(string name, int row, int col);

        ObjectID QueryRecordObject(string name, int row, int col);

        Var QueryProp(string name);

        bool QueryPropBool(string strPropName);

        byte QueryPropByte(string strPropName);

        short QueryPropWord(string strPropName);

        int QueryPropInt(string strPropName);

        long QueryPropInt64(string strPropName);

        float QueryPropFloat(string strPropName);

        double QueryPropDouble(string strPropName);

        string QueryPropString(string strPropName);

        ObjectID QueryPropObject(string strPropName);

        Var this[string prop] { get; }

        Var this[string rec, int row, int col] { get; }

        /// <summary>
        /// Both lists are passed by reference.
        /// </summary>
        void GetPropList(ref VarList args, ref VarList result);

        void GetRecordList(ref VarList result);

        string GetIdent();

        void SetIdent(string value);

        ObjectID GetObjId();

        void SetObjId(ObjectID id);

        int GetConfigID();

        void SetConfigID(int configID);

        bool HasProp(string key);
        #endregion

        event PropertyChangedEventHandler PropChanged;
    }
}
