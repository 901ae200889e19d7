/*
 * Extends the exported bag item info component with a game view object field.
 */
using FairyGUI;
using UnityEngine;

namespace NUIInternal
{
    public class UI_bagitemsinfo : NUIExport.funcBag.UI_bagitemsinfo
    {
        public WelvoLor.Interface.IGameViewObj m_itemData;
        public UI_bagitemsinfo():base()
        {

        }
    }
}
