/*
 * A settings row pairs a slider with a number label and minus and plus buttons, and reports each
 * user change through its own onChanged listener. Slider drags and button steps both refresh the
 * label as a whole number and pass the slider value on. The Value property sets the slider from
 * code without raising onChanged.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace NUIExport
{
    namespace UISetup
    {
        public class UI_Setting1 : GLabel
        {

            public GTextField m_value;
            public GSlider m_Slider;
            public GButton m_subBtn;
            public GButton m_addBtn;
            public const string URL = "ui://o2o2orjlliel3";

            public EventListener onChanged { get; private set; }


            public override void Setup_AfterAdd(XML xml)
            {
                base.Setup_AfterAdd(xml);

                // The label shows the value cast to int, so a slider value of 42.7 is shown as 42.
                m_Slider.onChanged.Add(() =>
                {
                    m_value.text = ((int)m_Slider.value).ToString();
                    onChanged.Call(m_Slider.value);
                });

                m_addBtn.onClick.Add(() =>
                 {
                     // Each button step is 1, clamped to 0..100. At 100 a plus click leaves the
                     // value at 100 but still fires onChanged.
                     m_Slider.value = Mathf.Clamp((float)m_Slider.value + 1, 0, 100);
                     m_value.text = ((int)m_Slider.value).ToString();
                     onChanged.Call(m_Slider.value);
                 });

                m_subBtn.onClick.Add(() =>
                  {
                      m_Slider.value = Mathf.Clamp((float)m_Slider.value - 1, 0, 100);
                      m_value.text = ((int)m_Slider.value).ToString();
                      onChanged.Call(m_Slider.value);
                  });


                // The listener is created after the handlers are attached; they only reach it when
                // one fires, so it exists before any user input arrives.
                onChanged = new EventListener(this, "onChanged");
                ShowUI();

                NEventSystem.UI.AddListener(OnEvent);
            }

            /// <summary>
            /// Removes the handler from the UI event bus so the disposed row stops receiving
            /// events.
            /// </summary>
            public override void Dispose()
            {
                base.Dispose();
                NEventSystem.UI.DelListener(OnEvent);
            }

            void OnEvent(EventKey key, params object[] event_data)
            {

                if (key.Equal(EventKeyUI.RefreshEquipItem))
                {

                }
            }

            public void ShowUI()
            {

            }

            /// <summary>
            /// The getter truncates the slider value to an int.
            /// </summary>
            public int Value
            {
                get
                {
                    return (int)m_Slider.value;
                }
                // Sets the slider and the label but does not call onChanged. The label here takes
                // the slider value's own text, not the int form used by the handlers.
                set
                {
                    m_Slider.value = value;
                    m_value.text = m_Slider.value.ToString();
                }
            }



            public static UI_Setting1 CreateInstance()
            {
                return (UI_Setting1)UIPackage.CreateObject("UISetup", "Setting1");
            }

            /// <summary>
            /// Binds the value label, the slider and the two step buttons by their child names.
            /// </summary>
            public override void ConstructFromXML(XML xml)
            {
                base.ConstructFromXML(xml);
                m_value = (GTextField)GetChild("value");
                m_Slider = (GSlider)GetChild("Slider");
                m_subBtn = (GButton)GetChild("subBtn");
                m_addBtn = (GButton)GetChild("addBtn");
            }
        }
    }
}
