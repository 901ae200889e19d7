/*
 * Button that shows one weapon slot in the battle HUD, with loaders for the background, the gun
 * and five attachment images. ConstructFromXML binds the children by name. Setup_AfterAdd, which
 * reads those bindings, then collects the five attachment loaders into m_Attachment.
 */
using FairyGUI;
using FairyGUI.Utils;
using NBattle;
using System.Collections.Generic;
using NConfig;

namespace NUIExport.hudBattlePVP1
{
    public class UI_weaponitemshow:GButton
    {
        public NConst.EEquipPos m_equipIndex;
        public GLoader m_BK;
        public GTextField m_index;
        public GLoader m_gun;
        public GTextField m_name;
        public GLoader m_qiangkou;
        public GLoader m_woba;
        public GLoader m_zhunjing;
        public GLoader m_danxia;
        public GLoader m_qiangtuo;
        public const string URL = "ui://d39c1qv4pbrsaf";
        public List<GLoader> m_Attachment = new List<GLoader>();


        public override void Setup_AfterAdd(XML cxml)
        {
            base.Setup_AfterAdd(cxml);
            // Fixed order qiangkou, woba, zhunjing, danxia, qiangtuo, so an index into
            // m_Attachment always names the same loader. Each extra run appends another five
            // entries.
            m_Attachment.Add(m_qiangkou);
            m_Attachment.Add(m_woba);
            m_Attachment.Add(m_zhunjing);
            m_Attachment.Add(m_danxia);
            m_Attachment.Add(m_qiangtuo);
        }

        public static UI_weaponitemshow CreateInstance()
        {
            return (UI_weaponitemshow)UIPackage.CreateObject("hudBattlePVP1", "weaponitemshow");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            m_BK = (GLoader)GetChild("BK");
            m_index = (GTextField)GetChild("index");
            m_gun = (GLoader)GetChild("gun");
            m_name = (GTextField)GetChild("name");
            m_qiangkou = (GLoader)GetChild("qiangkou");
            m_woba = (GLoader)GetChild("woba");
            m_zhunjing = (GLoader)GetChild("zhunjing");
            m_danxia = (GLoader)GetChild("danxia");
            m_qiangtuo = (GLoader)GetChild("qiangtuo");
        }
    }
}
