/*
 * Binds two FairyGUI components from the basic package to typed fields. CreateInstance builds an
 * instance from the package and component name, and FairyGUI calls ConstructFromXML during
 * construction, which looks up children and transitions by name and stores them. The extra name
 * fields are not filled here; UITeach_Sheld writes them to record which teach opened the panel.
 */
using FairyGUI;
using FairyGUI.Utils;
using NUIExport.basic;
using UnityEngine;

namespace NUIExport.basic {
    public class UI_tittles : GComponent {
        public string tips_Name;

        public GTextField m_testShow;
        public GButton m_tipsBtn;
        public Transition m_t0;
        public const string URL = "ui://iy83z0owl844gh6";

        public static UI_tittles CreateInstance() {
            return (UI_tittles) UIPackage.CreateObject("basic", "tittles");
        }

        public override void ConstructFromXML(XML xml) {
            base.ConstructFromXML(xml);

            // Each cast assumes that a child with this name exists in the package and has this
            // type.
            m_testShow = (GTextField) GetChild("testShow");
            m_tipsBtn = (GButton) GetChild("tipsBtn");
            m_t0 = GetTransition("t0");
        }
    }
    public class UI_Teacher_tips : GComponent {
        public string guide_Name;

        public GTextField m_testShow;
        public GButton m_tipsBtn;
        public GButton m_teach_continue;
        public const string URL = "ui://iy83z0owt79igcj";

        public static UI_Teacher_tips CreateInstance() {
            return (UI_Teacher_tips) UIPackage.CreateObject("basic", "Teacher_tips");
        }

        public override void ConstructFromXML(XML xml) {
            base.ConstructFromXML(xml);

            m_testShow = (GTextField) GetChild("testShow");
            m_tipsBtn = (GButton) GetChild("tipsBtn");
            m_teach_continue = (GButton) GetChild("teach_continue");

        }
    }
}
