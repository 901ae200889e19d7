/*
 * Typed wrappers for the hudBattlePVP1 FairyGUI package: each class subclasses the base type of
 * its editor item and exposes named children, controllers and transitions as public m_ fields. An
 * object is built by UIPackage.CreateObject, either directly through CreateInstance or as a child
 * of a parent being built, and the framework then calls ConstructFromXML, which runs the base
 * setup and fills the fields by name. Both paths need hudBattlePVP1Binder.BindAll to have mapped
 * each URL to its class first; otherwise the factory yields base objects and the hard casts throw.
 * UI_main nests most other classes, so one missing registration breaks it.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace NUIExport.hudBattlePVP1
{
    /// <summary>
    /// Progress bar with a second progress bar, recoveryBar, nested inside it. Each bar is a
    /// separate GProgressBar with its own value, so setting one does not move the other.
    /// </summary>
    public class UI_BloodBar : GProgressBar
    {
        public GProgressBar m_recoveryBar;
        /// <summary>
        /// Key under which BindAll registers this class. It must equal the package item's URL
        /// exactly, or the factory will not use this class for the item.
        /// </summary>
        public const string URL = "ui://d39c1qv4bl0d1b";

        public static UI_BloodBar CreateInstance()
        {
            // The cast succeeds only once BindAll has registered URL. Otherwise the factory builds
            // a plain GProgressBar and the cast throws InvalidCastException.
            return (UI_BloodBar)UIPackage.CreateObject("hudBattlePVP1", "BloodBar");
        }

        public override void ConstructFromXML(XML xml)
        {
            // The base call stays first so GProgressBar's own setup for this item is done before
            // the named parts are read.
            base.ConstructFromXML(xml);

            // Lookup is by the editor name "recoveryBar". If that child is of another type, the
            // cast throws InvalidCastException. The same holds for every cast lookup in this file.
            m_recoveryBar = (GProgressBar)GetChild("recoveryBar");
        }
    }

    /// <summary>
    /// Ammo text plus one transition, t0. The transition is only fetched here; playing it is up to
    /// calling code.
    /// </summary>
    public class UI_curWeaponInfo : GComponent
    {
        public GTextField m_ammoNum;
        public Transition m_t0;
        public const string URL = "ui://d39c1qv4cw3i1f";

        public static UI_curWeaponInfo CreateInstance()
        {
            return (UI_curWeaponInfo)UIPackage.CreateObject("hudBattlePVP1", "curWeaponInfo");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_ammoNum = (GTextField)GetChild("ammoNum");
            // Transitions are looked up with GetTransition rather than GetChild, because they are
            // not display children.
            m_t0 = GetTransition("t0");
        }
    }

    /// <summary>
    /// Button with a single image part, FG. It is a separate class from UI_btnSeeyou, which is the
    /// type UI_main casts its btnSeeYou child to.
    /// </summary>
    public class UI_seeyoubtn : GButton
    {
        public GImage m_FG;
        public const string URL = "ui://d39c1qv4sy7b1n";

        public static UI_seeyoubtn CreateInstance()
        {
            return (UI_seeyoubtn)UIPackage.CreateObject("hudBattlePVP1", "seeyoubtn");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_FG = (GImage)GetChild("FG");
        }
    }

    /// <summary>
    /// Has no ConstructFromXML override, so it adds only the typed CreateInstance to GComponent.
    /// That cast still depends on the class being registered.
    /// </summary>
    public class UI_Sight_AR : GComponent
    {
        public const string URL = "ui://d39c1qv4sa2r1t";

        public static UI_Sight_AR CreateInstance()
        {
            return (UI_Sight_AR)UIPackage.CreateObject("hudBattlePVP1", "Sight_AR");
        }
    }

    /// <summary>
    /// Same shape as UI_Sight_AR: no fields and no override, just the typed factory method for the
    /// "Sight_shotgun" item.
    /// </summary>
    public class UI_Sight_shotgun : GComponent
    {
        public const string URL = "ui://d39c1qv4ss9g1n";

        public static UI_Sight_shotgun CreateInstance()
        {
            return (UI_Sight_shotgun)UIPackage.CreateObject("hudBattlePVP1", "Sight_shotgun");
        }
    }

    /// <summary>
    /// Progress bar carrying a text field. Nothing here ties the text to the bar's value, so
    /// callers must update both themselves.
    /// </summary>
    public class UI_timer : GProgressBar
    {
        public GTextField m_time;
        public const string URL = "ui://d39c1qv4tm4r1p";

        public static UI_timer CreateInstance()
        {
            return (UI_timer)UIPackage.CreateObject("hudBattlePVP1", "timer");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_time = (GTextField)GetChild("time");
        }
    }

    /// <summary>
    /// Seven slots, icon0 to icon6, held in separate fields rather than an array. Code that walks
    /// the slots by index must map each index to its field itself.
    /// </summary>
    public class UI_PropsBar : GComponent
    {
        public UI_Props m_icon0;
        public UI_Props m_icon1;
        public UI_Props m_icon2;
        public UI_Props m_icon3;
        public UI_Props m_icon4;
        public UI_Props m_icon5;
        public UI_Props m_icon6;
        public const string URL = "ui://d39c1qv4pb8r1s";

        public static UI_PropsBar CreateInstance()
        {
            return (UI_PropsBar)UIPackage.CreateObject("hudBattlePVP1", "PropsBar");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Each slot is cast to UI_Props, so UI_Props must be registered by the binder or all
            // seven casts throw.
            m_icon0 = (UI_Props)GetChild("icon0");
            m_icon1 = (UI_Props)GetChild("icon1");
            m_icon2 = (UI_Props)GetChild("icon2");
            m_icon3 = (UI_Props)GetChild("icon3");
            m_icon4 = (UI_Props)GetChild("icon4");
            m_icon5 = (UI_Props)GetChild("icon5");
            m_icon6 = (UI_Props)GetChild("icon6");
        }
    }

    /// <summary>
    /// Text plus two progress bars, ToxinBar and tagbar. Each bar keeps its own value and range.
    /// </summary>
    public class UI_CircleBar : GComponent
    {
        public GTextField m_time;
        public GProgressBar m_ToxinBar;
        public GProgressBar m_tagbar;
        public const string URL = "ui://d39c1qv4cb6r1c";

        public static UI_CircleBar CreateInstance()
        {
            return (UI_CircleBar)UIPackage.CreateObject("hudBattlePVP1", "CircleBar");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_time = (GTextField)GetChild("time");
            m_ToxinBar = (GProgressBar)GetChild("ToxinBar");
            m_tagbar = (GProgressBar)GetChild("tagbar");
        }
    }

    /// <summary>
    /// Five text fields and three transitions, t0 to t2. Which transition animates which text is
    /// set in the package, not here.
    /// </summary>
    public class UI_tipsInfo : GComponent
    {
        public GTextField m_downtimetips;
        public GTextField m_tipsInfoRemote;
        public GTextField m_killInfo;
        public GTextField m_killnum;
        public GTextField m_tipsInfoLocal;
        public Transition m_t0;
        public Transition m_t1;
        public Transition m_t2;
        public const string URL = "ui://d39c1qv4ti2p1s";

        public static UI_tipsInfo CreateInstance()
        {
            return (UI_tipsInfo)UIPackage.CreateObject("hudBattlePVP1", "tipsInfo");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_downtimetips = (GTextField)GetChild("downtimetips");
            m_tipsInfoRemote = (GTextField)GetChild("tipsInfoRemote");
            m_killInfo = (GTextField)GetChild("killInfo");
            m_killnum = (GTextField)GetChild("killnum");
            m_tipsInfoLocal = (GTextField)GetChild("tipsInfoLocal");
            // All three transitions are fetched eagerly, so every one must exist under these exact
            // names for the fields to be usable.
            m_t0 = GetTransition("t0");
            m_t1 = GetTransition("t1");
            m_t2 = GetTransition("t2");
        }
    }

    /// <summary>
    /// Single text part, content. Callers write a message into m_content.text.
    /// </summary>
    public class UI_DeathMessage : GComponent
    {
        public GTextField m_content;
        public const string URL = "ui://d39c1qv4dm5s1g";

        public static UI_DeathMessage CreateInstance()
        {
            return (UI_DeathMessage)UIPackage.CreateObject("hudBattlePVP1", "DeathMessage");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_content = (GTextField)GetChild("content");
        }
    }

    /// <summary>
    /// Button with separate name and count text fields. The count is text, so numbers must be
    /// formatted by the caller.
    /// </summary>
    public class UI_Pickup_items : GButton
    {
        public GTextField m_name;
        public GTextField m_count;
        public const string URL = "ui://d39c1qv4yg3i3s";

        public static UI_Pickup_items CreateInstance()
        {
            return (UI_Pickup_items)UIPackage.CreateObject("hudBattlePVP1", "Pickup_items");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_name = (GTextField)GetChild("name");
            m_count = (GTextField)GetChild("count");
        }
    }

    /// <summary>
    /// Button exposing its controller c1. Switching its page, by selectedIndex or selectedPage, is
    /// how callers change the button's look.
    /// </summary>
    public class UI_tagBtn : GButton
    {
        public Controller m_c1;
        public const string URL = "ui://d39c1qv4tg1b1n";

        public static UI_tagBtn CreateInstance()
        {
            return (UI_tagBtn)UIPackage.CreateObject("hudBattlePVP1", "tagBtn");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_c1 = GetController("c1");
        }
    }

    /// <summary>
    /// Three controllers and a number text. The controllers' pages are defined in the package;
    /// callers select them by index or page name.
    /// </summary>
    public class UI_arrow : GComponent
    {
        public Controller m_color_state;
        public Controller m_mode_control;
        public Controller m_c_State;
        public GTextField m_num;
        public const string URL = "ui://d39c1qv4ar8w1a";

        public static UI_arrow CreateInstance()
        {
            return (UI_arrow)UIPackage.CreateObject("hudBattlePVP1", "arrow");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_color_state = GetController("color_state");
            m_mode_control = GetController("mode_control");
            m_c_State = GetController("c_State");
            m_num = (GTextField)GetChild("num");
        }
    }

    /// <summary>
    /// map, sea, guide and arrow stay untyped GObject, so those lookups never cast and accept any
    /// child type. Only circleBlue, circleWhite and supplybox_s are cast and can throw.
    /// </summary>
    public class UI_minimap : GComponent
    {
        public GObject m_map;
        public GObject m_sea;
        public GObject m_guide;
        /// <summary>
        /// Plain GObject, not a UI_arrow, so arrow-specific fields are not reachable through it
        /// without a further cast.
        /// </summary>
        public GObject m_arrow;
        public GGraph m_circleBlue;
        public GGraph m_circleWhite;
        public GImage m_supplybox_s;
        public const string URL = "ui://d39c1qv4mm1n1p";

        public static UI_minimap CreateInstance()
        {
            return (UI_minimap)UIPackage.CreateObject("hudBattlePVP1", "minimap");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_map = GetChild("map");
            m_sea = GetChild("sea");
            m_guide = GetChild("guide");
            m_arrow = GetChild("arrow");
            m_circleBlue = (GGraph)GetChild("circleBlue");
            m_circleWhite = (GGraph)GetChild("circleWhite");
            m_supplybox_s = (GImage)GetChild("supplybox_s");
        }
    }

    /// <summary>
    /// Follows the same pattern as UI_minimap, with holder in place of sea and supplybox_b in place
    /// of supplybox_s.
    /// </summary>
    public class UI_maxMap_map : GComponent
    {
        public GObject m_map;
        public GObject m_guide;
        public GObject m_holder;
        public GObject m_arrow;
        public GGraph m_circleBlue;
        public GGraph m_circleWhite;
        public GImage m_supplybox_b;
        public const string URL = "ui://d39c1qv4mx2m1m";

        public static UI_maxMap_map CreateInstance()
        {
            return (UI_maxMap_map)UIPackage.CreateObject("hudBattlePVP1", "maxMap_map");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_map = GetChild("map");
            m_guide = GetChild("guide");
            m_holder = GetChild("holder");
            m_arrow = GetChild("arrow");
            m_circleBlue = (GGraph)GetChild("circleBlue");
            m_circleWhite = (GGraph)GetChild("circleWhite");
            m_supplybox_b = (GImage)GetChild("supplybox_b");
        }
    }

    /// <summary>
    /// Holds one child cast to UI_maxMap_map, so the map content is reached as m_map.m_map from
    /// this class.
    /// </summary>
    public class UI_maxMap : GComponent
    {
        public UI_maxMap_map m_map;
        public const string URL = "ui://d39c1qv4mx1m1p";

        public static UI_maxMap CreateInstance()
        {
            return (UI_maxMap)UIPackage.CreateObject("hudBattlePVP1", "maxMap");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // The cast requires UI_maxMap_map to be registered. Without it, building this
            // component fails at this line.
            m_map = (UI_maxMap_map)GetChild("map");
        }
    }

    /// <summary>
    /// Its field m_ruler is the untyped child named "ruler". UI_Direction_indicator also has a
    /// field m_ruler, holding an instance of this class, so the innermost object is
    /// indicator.m_ruler.m_ruler.
    /// </summary>
    public class UI_ruler : GComponent
    {
        public GObject m_ruler;
        public const string URL = "ui://d39c1qv4ru1r1l";

        public static UI_ruler CreateInstance()
        {
            return (UI_ruler)UIPackage.CreateObject("hudBattlePVP1", "ruler");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_ruler = GetChild("ruler");
        }
    }

    /// <summary>
    /// Wraps one UI_ruler child. Moving or scrolling the ruler is left to calling code.
    /// </summary>
    public class UI_Direction_indicator : GComponent
    {
        public UI_ruler m_ruler;
        public const string URL = "ui://d39c1qv4di4r1i";

        public static UI_Direction_indicator CreateInstance()
        {
            return (UI_Direction_indicator)UIPackage.CreateObject("hudBattlePVP1", "Direction_indicator");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_ruler = (UI_ruler)GetChild("ruler");
        }
    }

    /// <summary>
    /// Single name text. UI_direction_meter embeds it as its own name child.
    /// </summary>
    public class UI_meter_name : GComponent
    {
        public GTextField m_name;
        public const string URL = "ui://d39c1qv4mn3m1e";

        public static UI_meter_name CreateInstance()
        {
            return (UI_meter_name)UIPackage.CreateObject("hudBattlePVP1", "meter_name");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_name = (GTextField)GetChild("name");
        }
    }

    /// <summary>
    /// Controller color plus index and num texts. The label text is two levels down, as
    /// m_name.m_name, because name is itself a UI_meter_name.
    /// </summary>
    public class UI_direction_meter : GComponent
    {
        public Controller m_color;
        public UI_meter_name m_name;
        public GTextField m_index;
        public GTextField m_num;
        public const string URL = "ui://d39c1qv4dm1t1r";

        public static UI_direction_meter CreateInstance()
        {
            return (UI_direction_meter)UIPackage.CreateObject("hudBattlePVP1", "direction_meter");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_color = GetController("color");
            m_name = (UI_meter_name)GetChild("name");
            m_index = (GTextField)GetChild("index");
            m_num = (GTextField)GetChild("num");
        }
    }

    /// <summary>
    /// Button with an image part named circle. UI_leftJoystick casts its own circle child to this
    /// class.
    /// </summary>
    public class UI_circle : GButton
    {
        public GImage m_circle;
        public const string URL = "ui://d39c1qv4ci7c1b";

        public static UI_circle CreateInstance()
        {
            return (UI_circle)UIPackage.CreateObject("hudBattlePVP1", "circle");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_circle = (GImage)GetChild("circle");
        }
    }

    /// <summary>
    /// Joystick built from a UI_circle button and two images, arrow and center. Positioning these
    /// during a drag is done by calling code.
    /// </summary>
    public class UI_leftJoystick : GComponent
    {
        public UI_circle m_circle;
        public GImage m_arrow;
        public GImage m_center;
        public const string URL = "ui://d39c1qv4lj2y1k";

        public static UI_leftJoystick CreateInstance()
        {
            return (UI_leftJoystick)UIPackage.CreateObject("hudBattlePVP1", "leftJoystick");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_circle = (UI_circle)GetChild("circle");
            m_arrow = (GImage)GetChild("arrow");
            m_center = (GImage)GetChild("center");
        }
    }

    /// <summary>
    /// Button with two controllers and a progress bar. UI_main uses it for jumpBtn, SquatBtn,
    /// LyingBtn and fireBtn; fireBtn2 and fireBtn3 are plain GButtons without these parts.
    /// </summary>
    public class UI_actionBtn : GButton
    {
        public Controller m_C_action;
        public Controller m_c_select;
        public GProgressBar m_bar;
        public const string URL = "ui://d39c1qv4ab6t1n";

        public static UI_actionBtn CreateInstance()
        {
            return (UI_actionBtn)UIPackage.CreateObject("hudBattlePVP1", "actionBtn");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_C_action = GetController("C_action");
            m_c_select = GetController("c_select");
            m_bar = (GProgressBar)GetChild("bar");
        }
    }

    /// <summary>
    /// Two text fields, KILL and ALIVE, looked up with upper-case names that must match the editor
    /// exactly.
    /// </summary>
    public class UI_KDinfo : GComponent
    {
        public GTextField m_KILL;
        public GTextField m_ALIVE;
        public const string URL = "ui://d39c1qv4kd3i1f";

        public static UI_KDinfo CreateInstance()
        {
            return (UI_KDinfo)UIPackage.CreateObject("hudBattlePVP1", "KDinfo");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_KILL = (GTextField)GetChild("KILL");
            m_ALIVE = (GTextField)GetChild("ALIVE");
        }
    }

    /// <summary>
    /// Six images, each fetched by its exact editor name. Showing or hiding them is left to
    /// callers.
    /// </summary>
    public class UI_hit_like : GComponent
    {
        public GImage m_L50_AR;
        public GImage m_S50_AR;
        public GImage m_L50_PL;
        public GImage m_S50_PL;
        public GImage m_L50_SP;
        public GImage m_S50_SP;
        public const string URL = "ui://d39c1qv4hl5k1e";

        public static UI_hit_like CreateInstance()
        {
            return (UI_hit_like)UIPackage.CreateObject("hudBattlePVP1", "hit_like");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_L50_AR = (GImage)GetChild("L50_AR");
            m_S50_AR = (GImage)GetChild("S50_AR");
            m_L50_PL = (GImage)GetChild("L50_PL");
            m_S50_PL = (GImage)GetChild("S50_PL");
            m_L50_SP = (GImage)GetChild("L50_SP");
            m_S50_SP = (GImage)GetChild("S50_SP");
        }
    }

    /// <summary>
    /// Root HUD component. Its fields reach controllers, buttons, lists and most other wrappers in
    /// this file, so it is the usual entry point for code that drives the battle HUD.
    /// </summary>
    public class UI_main : GComponent
    {
        public Controller m_C_openscope;
        public Controller m_C_Throwable;
        public Controller m_C_PropsBar;
        public Controller m_C_maxMap;
        public Controller m_C_Parachute;
        public Controller m_C_opendoor;
        public Controller m_help;
        public Controller m_guanzhan;
        /// <summary>
        /// Typed as UI_leftJoystick, while rightJoystick is only a GComponent, so the two joysticks
        /// expose different fields.
        /// </summary>
        public UI_leftJoystick m_leftJoystick;
        public GComponent m_rightJoystick;
        public UI_actionBtn m_jumpBtn;
        public UI_actionBtn m_SquatBtn;
        public UI_actionBtn m_LyingBtn;
        public UI_actionBtn m_fireBtn;
        public GButton m_fireBtn2;
        public GButton m_fireBtn3;
        public GButton m_ThrowableBtn;
        public GButton m_AimBtn;
        public GButton m_backpackBtn;
        public GButton m_opendoor;
        public GButton m_PropsBarBtn;
        public GButton m_setupBtn;
        public GButton m_closeMap;
        public GButton m_ParachuteBtn;
        public GButton m_accelerateBtn;
        public GButton m_help_people;
        public GButton m_bake_hall;
        public GButton m_mic;
        public GButton m_speaker;
        public GButton m_autoRun;
        public GGraph m_kouxueTexiao;
        public GGraph m_duquanTexiao;
        /// <summary>
        /// UI_Sight, UI_btnSeeyou, UI_bottominfo, UI_ShortcutBar and UI_weaponchange are also
        /// registered by hudBattlePVP1Binder. The casts for these fields depend on those entries.
        /// </summary>
        public UI_Sight m_Sight;
        public UI_btnSeeyou m_btnSeeYou;
        public GList m_pickupItems;
        public GList m_team_infor;
        public GList m_DeathMessageList;
        public UI_bottominfo m_bottomInfo;
        public GObject m_recoveryIcon;
        public GObject m_juli_meter;
        public UI_timer m_timer;
        public UI_PropsBar m_PropsBar;
        public UI_tipsInfo m_tipsInfo;
        public GTextField m_aliveNum;
        public GTextField m_clrcledis;
        public UI_KDinfo m_KDinfo;
        public UI_minimap m_miniMap;
        /// <summary>
        /// A UI_maxMap, which itself holds a UI_maxMap_map, so map contents are at
        /// m_map.m_map.m_map.
        /// </summary>
        public UI_maxMap m_map;
        public UI_Direction_indicator m_directionIndicator;
        public UI_CircleBar m_circleBar;
        /// <summary>
        /// Two fields share the UI_ShortcutBar class. Each is a separate instance found under its
        /// own child name.
        /// </summary>
        public UI_ShortcutBar m_DrugsShortcutBar;
        public UI_ShortcutBar m_GrenadeShortcutBar;
        public GComboBox m_name_change;
        public UI_BloodBar m_bloodBar;
        public UI_weaponchange m_WeaponInfo;
        public UI_hit_like m_hit_like;
        public GComponent m_jump_warning;
        public GComponent m_openclimb_tishi;
        public GComponent m_run_warning;
        public GComponent m_dun_warning;
        public GComponent m_pa_warning;
        public GComponent m_medical_arrow;
        public GComponent m_shoulei_arrow;
        public GComponent m_square_huanqiang;
        public GComponent m_map_tishi;
        public GComponent m_circle_guang;
        public GComponent m_map_teach;
        public GComponent m_map_teachO;
        public const string URL = "ui://d39c1qv4m4in0";

        public static UI_main CreateInstance()
        {
            return (UI_main)UIPackage.CreateObject("hudBattlePVP1", "main");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Controllers and children are found independently by name, so the order of these
            // lookups among themselves does not matter.
            m_C_openscope = GetController("C_openscope");
            m_C_Throwable = GetController("C_Throwable");
            m_C_PropsBar = GetController("C_PropsBar");
            m_C_maxMap = GetController("C_maxMap");
            m_C_Parachute = GetController("C_Parachute");
            m_C_opendoor = GetController("C_opendoor");
            m_help = GetController("help");
            m_guanzhan = GetController("guanzhan");
            m_leftJoystick = (UI_leftJoystick)GetChild("leftJoystick");
            // Cast only to GComponent, so any component type in that slot is accepted.
            m_rightJoystick = (GComponent)GetChild("rightJoystick");
            m_jumpBtn = (UI_actionBtn)GetChild("jumpBtn");
            m_SquatBtn = (UI_actionBtn)GetChild("SquatBtn");
            m_LyingBtn = (UI_actionBtn)GetChild("LyingBtn");
            m_fireBtn = (UI_actionBtn)GetChild("fireBtn");
            m_fireBtn2 = (GButton)GetChild("fireBtn2");
            m_fireBtn3 = (GButton)GetChild("fireBtn3");
            m_ThrowableBtn = (GButton)GetChild("ThrowableBtn");
            m_AimBtn = (GButton)GetChild("AimBtn");
            m_backpackBtn = (GButton)GetChild("backpackBtn");
            m_opendoor = (GButton)GetChild("opendoor");
            m_PropsBarBtn = (GButton)GetChild("PropsBarBtn");
            m_setupBtn = (GButton)GetChild("setupBtn");
            m_closeMap = (GButton)GetChild("closeMap");
            m_ParachuteBtn = (GButton)GetChild("ParachuteBtn");
            m_accelerateBtn = (GButton)GetChild("accelerateBtn");
            m_help_people = (GButton)GetChild("help_people");
            m_bake_hall = (GButton)GetChild("bake_hall");
            m_mic = (GButton)GetChild("mic");
            m_speaker = (GButton)GetChild("speaker");
            m_autoRun = (GButton)GetChild("autoRun");
            m_kouxueTexiao = (GGraph)GetChild("kouxueTexiao");
            m_duquanTexiao = (GGraph)GetChild("duquanTexiao");
            // UI_Sight must be registered; the hard cast throws if the child was built as a plain
            // component.
            m_Sight = (UI_Sight)GetChild("Sight");
            m_btnSeeYou = (UI_btnSeeyou)GetChild("btnSeeYou");
            // The three GLists are fetched as bare lists. Their item types and how they are filled
            // are decided by the callers.
            m_pickupItems = (GList)GetChild("pickupItems");
            m_team_infor = (GList)GetChild("team_infor");
            m_DeathMessageList = (GList)GetChild("DeathMessageList");
            m_bottomInfo = (UI_bottominfo)GetChild("bottomInfo");
            m_recoveryIcon = GetChild("recoveryIcon");
            m_juli_meter = GetChild("juli_meter");
            m_timer = (UI_timer)GetChild("timer");
            m_PropsBar = (UI_PropsBar)GetChild("PropsBar");
            m_tipsInfo = (UI_tipsInfo)GetChild("tipsInfo");
            m_aliveNum = (GTextField)GetChild("aliveNum");
            m_clrcledis = (GTextField)GetChild("clrcledis");
            m_KDinfo = (UI_KDinfo)GetChild("KDinfo");
            // The child name "miniMap" differs in case from the class name UI_minimap. Child
            // lookup uses the editor name as written.
            m_miniMap = (UI_minimap)GetChild("miniMap");
            m_map = (UI_maxMap)GetChild("map");
            m_directionIndicator = (UI_Direction_indicator)GetChild("directionIndicator");
            m_circleBar = (UI_CircleBar)GetChild("circleBar");
            m_DrugsShortcutBar = (UI_ShortcutBar)GetChild("DrugsShortcutBar");
            m_GrenadeShortcutBar = (UI_ShortcutBar)GetChild("GrenadeShortcutBar");
            m_name_change = (GComboBox)GetChild("name_change");
            m_bloodBar = (UI_BloodBar)GetChild("bloodBar");
            // The child named "WeaponInfo" is cast to UI_weaponchange, so it must be built as that
            // registered class.
            m_WeaponInfo = (UI_weaponchange)GetChild("WeaponInfo");
            m_hit_like = (UI_hit_like)GetChild("hit_like");
            m_jump_warning = (GComponent)GetChild("jump_warning");
            m_openclimb_tishi = (GComponent)GetChild("openclimb_tishi");
            m_run_warning = (GComponent)GetChild("run_warning");
            m_dun_warning = (GComponent)GetChild("dun_warning");
            m_pa_warning = (GComponent)GetChild("pa_warning");
            m_medical_arrow = (GComponent)GetChild("medical_arrow");
            m_shoulei_arrow = (GComponent)GetChild("shoulei_arrow");
            m_square_huanqiang = (GComponent)GetChild("square_huanqiang");
            m_map_tishi = (GComponent)GetChild("map_tishi");
            m_circle_guang = (GComponent)GetChild("circle_guang");
            m_map_teach = (GComponent)GetChild("map_teach");
            m_map_teachO = (GComponent)GetChild("map_teachO");
        }
    }
}
