/*
 * Component classes for items of the basic package, the package UIManager adds in its static
 * constructor. Most only expose named children as fields; UI_times adds behaviour, running a
 * one-second FairyGUI timer while it is on stage and raising its own onTimeout event when the
 * count reaches zero.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace NUIExport.basic
{
	/// <summary>
	/// Countdown of a dialog: counts the seconds of its "time" text down to 0, then calls onTimeout.
	/// </summary>
	public class UI_times : GComponent
	{
		public GTextField m_time;
		public EventListener onTimeout { get; private set; }
		private int m_left;
		public const string URL = "ui://iy83z0owti6m3s";

		public UI_times()
		{
			// The listener is made once per instance, so handlers added to onTimeout stay across
			// leaving and re-entering the stage.
			onTimeout = new EventListener(this, "onTimeout");
		}

		public static UI_times CreateInstance()
		{
			return (UI_times)UIPackage.CreateObject("basic", "times");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_time = (GTextField)GetChild("time");
			onAddedToStage.Add(() =>
			{
				// The count is read from the text on each entry to the stage; since OnTick
				// rewrites the text, a countdown removed while showing 3 resumes from 3.
				m_left = int.Parse(m_time.text);
				// A repeat count of m_left gives one tick per remaining second; text 5 shows 4, 3,
				// 2, 1, 0 and fires onTimeout on the fifth tick.
				Timers.inst.Add(1f, m_left, OnTick);
			});
			// Removing the tick on leaving the stage stops the countdown while the dialog is off
			// screen.
			onRemovedFromStage.Add(() => Timers.inst.Remove(OnTick));
		}

		private void OnTick(object param)
		{
			m_time.text = (--m_left).ToString();
			if (m_left == 0)
			{
				onTimeout.Call();
			}
		}
	}

	public class UI_timewifiele : GComponent
	{
		public Controller m_c_wifi;
		public Controller m_c_ele;
		public GTextField m_inputtime;
		public const string URL = "ui://iy83z0owtw1f2e";

		public static UI_timewifiele CreateInstance()
		{
			return (UI_timewifiele)UIPackage.CreateObject("basic", "timewifiele");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_c_wifi = GetController("c_wifi");
			m_c_ele = GetController("c_ele");
			m_inputtime = (GTextField)GetChild("inputtime");
		}
	}

	public class UI_Warning_sign : GComponent
	{
		public GTextField m_BtnTitle;
		public const string URL = "ui://iy83z0owws9n1g";

		public static UI_Warning_sign CreateInstance()
		{
			return (UI_Warning_sign)UIPackage.CreateObject("basic", "Warning_sign");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_BtnTitle = (GTextField)GetChild("BtnTitle");
		}
	}

	public class UI_Warning_signL : GComponent
	{
		public GTextField m_BtnTitle;
		public const string URL = "ui://iy83z0owws9n1l";

		public static UI_Warning_signL CreateInstance()
		{
			return (UI_Warning_signL)UIPackage.CreateObject("basic", "Warning_signL");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_BtnTitle = (GTextField)GetChild("BtnTitle");
		}
	}
}
