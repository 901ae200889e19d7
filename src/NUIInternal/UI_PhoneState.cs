/*
 * Fills the time, wifi and battery status widget from three singleton producers: battery strength,
 * server ping, and local time. The constructor registers all callbacks and sets the wifi icon to
 * its hidden index. StartShowPhoneState starts the producers, with ping using a 3f argument.
 * Dispose stops them and removes every listener. A server-disconnect UI event stops pinging so
 * that no more ping values arrive.
 */
namespace NUIInternal
{
    using FairyGUI;
    using FairyGUI.Utils;
    using NUIExport.basic;

    public class UI_PhoneState : EventDispatcher
    {
        private UI_timewifiele ui_timeWifi;

        public UI_PhoneState(UI_timewifiele ui_timeWifi)
        {
            this.ui_timeWifi = ui_timeWifi;

            // 服务器断开的时候获取网络状态会报错
            NEventSystem.UI.AddListener(OnEvent);

            // 初始化获取电池电量
            PhoneBattery.Instance.InitPhoneBattery();
            PhoneBattery.Instance.AddBatteryStrengthListener(BatteryStrengthOnEvent);
            PingServer.Instance.AddPingListener(PingStrengthOnEvent);
            // 更新本地时间
            LocalTime.Instance.AddUpdateTimeListener(LocalTimeOnEvent);

            // 初始化的时候设置信号指示不显示
            ui_timeWifi.m_c_wifi.selectedIndex = 4;
        }

        public void StartShowPhoneState()
        {
            PingServer.Instance.StartPing(3f);
            LocalTime.Instance.StartUpdateTime();
            PhoneBattery.Instance.StartShowBattery();
        }

        public void Dispose()
        {
            PingServer.Instance.StopPing(true);
            LocalTime.Instance.StopUpdateTime();
            PhoneBattery.Instance.StopShowBattery();
            PhoneBattery.Instance.DelBatteryStrengthListener(BatteryStrengthOnEvent);
            PingServer.Instance.DelPingListener(PingStrengthOnEvent);
            LocalTime.Instance.DelUpdateTimeListener(LocalTimeOnEvent);
            NEventSystem.UI.DelListener(OnEvent);
        }

        private void BatteryStrengthOnEvent(int Strength)
        {
            // Battery bands: 71–100 gives index 0, 41–70 gives 1, and everything else, including
            // values above 100 or below 0, gives 2.
            if (Strength > 70 && Strength <= 100)
            {
                ui_timeWifi.m_c_ele.selectedIndex = 0;
            }
            else if (Strength > 40 && Strength <= 70)
            {
                ui_timeWifi.m_c_ele.selectedIndex = 1;
            }
            else
            {
                ui_timeWifi.m_c_ele.selectedIndex = 2;
            }
        }

        private void PingStrengthOnEvent(int Strength)
        {
            // Ping bands: -1 gives the hidden index 4, 0–40 gives 0, 41–80 gives 1, 81–120 gives
            // 2, and above 120 gives 3. Other negative values leave the icon unchanged.
            if (Strength == -1)
            {
                ui_timeWifi.m_c_wifi.selectedIndex = 4;
            }
            else if (Strength >= 0 && Strength <= 40)
            {
                ui_timeWifi.m_c_wifi.selectedIndex = 0;
            }
            else if (Strength > 40 && Strength <= 80)
            {
                ui_timeWifi.m_c_wifi.selectedIndex = 1;
            }
            else if (Strength > 80 && Strength <= 120)
            {
                ui_timeWifi.m_c_wifi.selectedIndex = 2;
            }
            else if (Strength > 120)
            {
                ui_timeWifi.m_c_wifi.selectedIndex = 3;
            }
        }

        private void LocalTimeOnEvent(string timeStr)
        {
            ui_timeWifi.m_inputtime.text = timeStr;
        }

        private void OnEvent(EventKey key, params object[] event_data)
        {
            if (key.Equal(EventKeyUI.ServerDisConnect))//服务器断开连接
            {
                PingServer.Instance.StopPing(true);
            }
        }
    }
}
