/*
 * Shows one teammate row in the battle HUD: index, name, colour, health bar, map-mark, voice and
 * status icons. InitItem keeps the given BattleTeamItemData in m_itemData and pushes each field to
 * the matching child. The bar's change handler recolours and fades the bar as its value moves.
 * SetDeadState reads the stored item again for Dead and Leave, so InitItem has to run first.
 */
using FairyGUI;
using NBattle;
using NUILogic;
using UnityEngine;

namespace NUIExport.hudBattlePVP1
{
    public class UI_team_blood : GComponent
    {
        public Controller m_color_square;
        public Controller m_color_direction;
        public GImage m_square;
        public GTextField m_number_infor;
        public GTextField m_name_infor;
        public UI_BloodBar m_blood_line;
        public GLoader m_help;
        public GLoader m_voice;
        public GImage m_direction_or;

        public const string URL = "ui://d39c1qv4e087cp";

        /// <summary>
        /// Starts empty and changes only through SetPlayerId; GetPlayerId is the only reader in
        /// this class.
        /// </summary>
        private string m_playerId = string.Empty;
        BattleTeamItemData m_itemData = null;

        public static UI_team_blood CreateInstance()
        {
            return (UI_team_blood)UIPackage.CreateObject("hudBattlePVP1", "team_blood");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            // Children and controllers are looked up by their names in the package layout; a child
            // of another type makes the cast throw.
            m_color_square = GetController("color_square");
            m_color_direction = GetController("color_direction");
            m_square = (GImage)GetChild("square");
            m_number_infor = (GTextField)GetChild("number_infor");
            m_name_infor = (GTextField)GetChild("name_infor");
            m_blood_line = (UI_BloodBar)GetChild("blood_line");
            m_help = (GLoader)GetChild("help");
            m_voice = (GLoader)GetChild("voice");
            m_direction_or = (GImage)GetChild("direction_or");
        }

        /// <summary>
        /// 设置玩家Id
        /// </summary>
        public void SetPlayerId(string ident)
        {
            m_playerId = ident;
        }

        public string GetPlayerId()
        {
            return m_playerId;
        }
        /// <summary>
        /// The starting colour cuts at 75, so hp 80 gives white and hp 74 red. The bar starts half
        /// transparent, gets the change handler, and then two zero-duration tweens move the value
        /// to 0 and then to hp.
        /// </summary>
        public void SetBloodBar(int hp)
        {
            m_blood_line.m_recoveryBar.value = 0;
            m_blood_line.value = hp;
            m_blood_line.GetChild("bar").asImage.color = hp >= 75 ? UnityEngine.Color.white : UnityEngine.Color.red;
            m_blood_line.alpha = 0.5f;
            m_blood_line.onChanged.Add(OnBloodChange);
            m_blood_line.TweenValue(0, 0);
            m_blood_line.TweenValue(hp, 0);
        }
        /// <summary>
        /// The event value is divided by 100, so 80 gives 0.8 and a white bar while 60 gives 0.6
        /// and a red one. Only a full 100 sets the alpha back to 0.5; any lower value makes the bar
        /// opaque.
        /// </summary>
        void OnBloodChange(EventContext context)
        {
            var data = (float)(double)context.data / 100f;
            if (data > 0.75f)
            {
                m_blood_line.GetChild("bar").asImage.color = new Color(1, 1, 1);
            }
            else
            {
                m_blood_line.GetChild("bar").asImage.color = new Color(225f / 255f, 50f / 255f, 50f / 255f);
            }
            if (data == 1)
            {
                m_blood_line.alpha = 0.5f;
            }
            else
            {
                m_blood_line.alpha = 1;
            }
        }
        private void SetMemberColor(int colorIndex)
        {
            m_color_square.selectedIndex = colorIndex;
            m_color_direction.selectedIndex = colorIndex;
        }
        public void SetMemberSign(bool isSign)
        {
            m_direction_or.visible = isSign;
        }
        public void SetVoiceSign(bool enable)
        {
            m_voice.visible = enable;
        }
        /// <summary>
        /// Only Live hides the help icon. Dying, Dead and Leave each pick their own package image.
        /// Dead and Leave also redraw the bar from m_itemData.hp, which stays null until InitItem
        /// has stored an item.
        /// </summary>
        public void SetDeadState(MemberLiveState state)
        {
            var EDead = state == MemberLiveState.Live ? false : true;
            m_help.visible = EDead;
            if (!EDead)
            {
                return;
            }
            switch (state)
            {
                case MemberLiveState.Dying:
                    m_help.url = UIPackage.GetItemURL("hudBattlePVP1", "Add_buff");
                    break;
                case MemberLiveState.Dead:
                    m_help.url = UIPackage.GetItemURL("hudBattlePVP1", "Skull");
                    SetBloodBar(m_itemData.hp);
                    break;
                case MemberLiveState.Leave:
                    m_help.url = UIPackage.GetItemURL("hudBattlePVP1", "break");
                    SetBloodBar(m_itemData.hp);
                    break;

            }
        }
        /// <summary>
        /// 设置玩家名称
        /// </summary>
        private void SetName(string name)
        {
            m_name_infor.text = name;
        }

        /// <summary>
        /// 设置玩家序号
        /// </summary>
        private void SetIndex(int index)
        {
            m_number_infor.text = index.ToString();
        }

        /// <summary>
        /// A null item returns at once and leaves whatever the row showed before. The item is
        /// stored before SetDeadState runs because that method reads m_itemData, and the voice icon
        /// is reset to hidden on every call.
        /// </summary>
        public void InitItem(BattleTeamItemData data)
        {
            if (data == null)
            {
                return;
            }
            m_itemData = data;
            SetIndex(m_itemData.index);
            SetName(m_itemData.memberName);
            SetMemberColor(m_itemData.ColorIndex);
            SetBloodBar(m_itemData.hp);
            SetMemberSign(m_itemData.isMapSign);
            SetDeadState(m_itemData.memberState);
            SetVoiceSign(false);
        }
    }
}
