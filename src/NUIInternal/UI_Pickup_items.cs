/*
 * Extends the exported pickup list entry with the object ID and template ID it shows.
 */
namespace NUIInternal
{
    using FairyGUI;
    using WelvoLor;

    public class UI_Pickup_items : NUIExport.hudBattlePVP1.UI_Pickup_items
    {
        public ObjectID Ident;
        public int m_templateID;
    }
}
