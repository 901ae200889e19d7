/*
 * Extends the exported nearby-item list entry with the object ID, list index and template ID it
 * shows, plus a box ID that starts as ObjectID.zero.
 */
namespace NUIInternal
{
    using WelvoLor;
    using NBattle;
    using NMessage;
    using NConfig;
    using FairyGUI;
    using UnityEngine;

    public class UI_nearbyitemsinfo : NUIExport.funcBag.UI_nearbyitemsinfo
    {
        public ObjectID m_Ident;
        public int m_index;
        public int m_templateID;

        public ObjectID m_boxID = ObjectID.zero;
    }
}
