/*
 * Drives a drop-quantity dialog: Show stores the item ident and held count, opens the controller
 * page and presets half the count. The slider, text field and plus/minus buttons all update the
 * shared m_dropNum and mirror it into the other controls, and the buttons and text field clamp it
 * to 1..m_num. Confirm sends a give-up request with that count, and both confirm and cancel switch
 * the controller to the same page to close. Disposed removes the UI event listener the constructor
 * adds.
 */
using FairyGUI;
using NUIExport.funcBag;
using System;

namespace NUIInternal
{
    public class DropAmmunition : EventDispatcher
    {
        UI_Dropitemsnumtips m_data;
        Controller m_c_dropAmmunition;
        int m_num;
        string m_ident;
        int m_dropNum;
        public DropAmmunition(UI_Dropitemsnumtips data, Controller c_dropAmmunition)
        {
            m_data = data;
            m_c_dropAmmunition = c_dropAmmunition;
            NEventSystem.UI.AddListener(OnEvent);
            data.m_cancelBtn.onClick.Add(() =>
            {
                m_c_dropAmmunition.selectedPage = "隐藏独白";
            });
            m_data.m_confirmBtn.onClick.Add(() =>
            {
                // Sends the chosen count for the stored ident before closing the dialog.
                NNetLogic.MsgBattleProp.RequestGiveUPItem(NConst.ViewTypeItem, m_ident, m_dropNum);
                m_c_dropAmmunition.selectedPage = "隐藏独白";
            });
            m_data.m_NumSlider.onChanged.Add((EventContext context) =>
            {
                // The slider value is a 0–100 percentage of m_num, truncated toward zero: with
                // m_num 10 and value 37, 0.37*10 = 3.7 gives 3.
                m_dropNum = (int)((m_data.m_NumSlider.value/100)*m_num);
                m_data.m_dropNum.text = m_dropNum.ToString();
            });
            m_data.m_dropNum.onChanged.Add(() =>
            {
                try
                {
                    m_dropNum = int.Parse(m_data.m_dropNum.text);
                }
                catch (Exception)
                {
                    // Unparsable text falls back to 0, which the clamp below then raises to 1.
                    m_dropNum = 0;
                    m_data.m_dropNum.text = m_dropNum.ToString();
                }
                if (m_dropNum < 1)
                {
                    m_dropNum = 1;
                }
                else if (m_dropNum > m_num)
                {
                    m_dropNum = m_num;
                }
                // Writes the clamped count back to the field and slider so all controls match.
                if (m_data.m_dropNum.text != m_dropNum.ToString())
                {
                    m_data.m_dropNum.text = m_dropNum.ToString();
                }
                // Keeps the slider in percent form, so 3 of 10 gives 30.
                m_data.m_NumSlider.value = (float)m_dropNum / (float)m_num * 100f;
            });
            m_data.m_addBtn.onClick.Add(() => 
            {
                m_dropNum++;
                if (m_dropNum > m_num){
                    m_dropNum = m_num;
                }
                m_data.m_dropNum.text = m_dropNum.ToString();
                m_data.m_NumSlider.value = (float)m_dropNum / (float)m_num * 100f;
            });
            m_data.m_subBtn.onClick.Add(() =>
            {
                m_dropNum--;
                if (m_dropNum < 1)
                {
                    m_dropNum = 1;
                }
                m_data.m_dropNum.text = m_dropNum.ToString();
                m_data.m_NumSlider.value = (float)m_dropNum / (float)m_num * 100f;
            });
        }
        public void Disposed()
        {
            // Pairs with the AddListener call in the constructor.
            NEventSystem.UI.DelListener(OnEvent);
        }

        public void Show(string ident,int num)
        {
            m_ident = ident;
            m_num = num;
            m_c_dropAmmunition.selectedIndex = 1;
            // Starts at half the held count, rounded down by integer division: 7 gives 3, and the
            // slider shows about 42.9.
            m_dropNum = num / 2;
            m_data.m_NumSlider.value = (float)m_dropNum / (float)m_num * 100f;
            m_data.m_dropNum.text = m_dropNum.ToString();
        }


        void OnEvent(EventKey key, params object[] event_data)
        {
        }

    }
}
