using System;
using DG.Tweening;
using UnityEngine;
using FairyGUI;

namespace NUIExport.UISetup
{
	public class UI_main : GComponent
	{
		private GGroup compContainer;

		public Controller m_c1;
		public GButton m_closeBtn;
		public GButton m_btnReset;
		public GButton m_btnApply;
		public GButton m_btnReturn;
		public UI_Setting1 m_voice1Setting;
		public UI_Setting1 m_voice2Setting;
		public UI_Setting2 m_Graphics;
		public UI_Setting1 m_alt;
		public UI_Setting1 m_noscope;
		public UI_Setting1 m_1Xscope;
		public UI_Setting1 m_reddotscope;
		public UI_Setting1 m_4Xscope;
		public UI_Setting1 m_6Xscope;
		public UI_Setting1 m_8Xscope;
		public UI_Setting3 m_autoFire;
		public UI_Setting3 m_autoEquip;
		public UI_Setting3 m_autoReplace;
		public UI_Setting3 m_settingcircle;
		public UI_Language m_language;
		public GComponent m_Debug;
		public const string URL = "ui://o2o2orjlk4ox2k";

		public UI_main()
		{
		}

		public override void ConstructFromResource()
		{
			onAddedToStage.Add(init);
			base.ConstructFromResource();
		}

		GraphicsQualityControlSettigs savedValue = new GraphicsQualityControlSettigs();
		private void init(EventContext context)
		{
			var debugBtn = GetChild("debugBtn") as GButton;
			if(!NFramework.ChannelManager.IsEditorChannelName)
			{
				debugBtn.visible = false;
				return;
			}
			debugBtn.visible = true;

			var h = new GraphicsQualityHelper();

			var debug = GetChild("Debug") as GComponent;
			if (debug != null)
			{
				var group = new GGroup();
				group.width = debug.width;
				group.height = debug.height;
				group.layout = GroupLayoutType.Vertical;
				debug.AddChild(group);
				UIObjectFactory.SetPackageItemExtension("ui://o2o2orjlliel3", typeof(MinMaxSlider));

				compContainer = group;
				group.visible = true;
				AddButton("隐藏UI", () =>
				{
					StageCamera.main.gameObject.SetActive(false);
					Timers.inst.Add(5f, 1, (obj) => { StageCamera.main.gameObject.SetActive(true); });
				});
				AddButton("分辨率", () =>
				{
					h.SwitchResolution();
				});
				AddSwitch("NormalMapEnabled", "法线", h.SetNormalMapEnabled,
					() => savedValue.NormalMapEnabled);

				AddSwitch("ShadowEnabled", "阴影",
					(v) => { h.ShadowType = ShadowType(v, savedValue.SoftShadow); },
					() => h.ShadowType != UnityEngine.ShadowQuality.Disable);

				AddSwitch("SoftShadow", "软阴影",
					(v) => { h.ShadowType = ShadowType(savedValue.ShadowEnabled, v); },
					() => (h.ShadowType != UnityEngine.ShadowQuality.Disable)
						? (h.ShadowType == UnityEngine.ShadowQuality.All)
						: savedValue.SoftShadow);

				AddSwitch("FlareEnabled", "光晕",
					(v) => h.FlareEnabled = v,
					() => h.FlareEnabled);

				AddSlider("GrassDistance", 0, 500, "草视距",
					(v) => h.GrassRange = v,
					() => h.GrassRange);

				AddSlider("GrassDensity", 0f, 1f, "草密度",
					(v) => h.GrassDensity = v,
					() => h.GrassDensity);

				AddSwitch("CharacterLightEnabled", "角色灯光", h.SetCharacterLightEnabled,
					() => savedValue.CharacterLightEnabled);

				AddSwitch("FxaaEnabled", "抗锯齿（FXAA）",
					(v) => h.FxaaEnabled = v,
					() => h.FxaaEnabled);

				AddSwitch("BloomEnabled", "Bloom",
					(v) => h.BloomEnabled = v,
					() => h.BloomEnabled);

				AddIntSlider("AnisotropicFilteringMin", -1, 10, "各项异性过滤Min",
					(v) => Texture.SetGlobalAnisotropicFilteringLimits(v, savedValue.AnisotropicFilteringMax),
					() => savedValue.AnisotropicFilteringMin);

				AddIntSlider("AnisotropicFilteringMax", -1, 10, "各项异性过滤Max",
					(v) => Texture.SetGlobalAnisotropicFilteringLimits(savedValue.AnisotropicFilteringMin, v),
					() => savedValue.AnisotropicFilteringMax);

				AddSlider("LodBias", 0f, 10f, "LOD系数",
					(v) => QualitySettings.lodBias = v,
					() => QualitySettings.lodBias);

#if !UNITY_STANDALONE
				AddSwitch("LogEnabled", "Log级别日志开关",
					(v) => Debug.unityLogger.filterLogType = (v ? LogType.Log : LogType.Warning),
					() => Debug.unityLogger.filterLogType == LogType.Log);
#endif


				UISetupBinder.BindAll();
			}
		}

		ShadowQuality ShadowType(bool enabled, bool soft)
		{
			return enabled
				? soft ? ShadowQuality.All : ShadowQuality.HardOnly
				: ShadowQuality.Disable;
		}

		public GObject AddButton(string label, Action action)
		{
			var go = UIPackage.CreateObject("UISetup", "exc").asButton;
			go.title = label;
			go.onClick.Add(ctx => action());
			AddChildObj(go);
			return go;
		}

		public GObject AddSwitch(string name, string label, Action<bool> setter, Func<bool> getter)
		{
			var switchComp = UIPackage.CreateObject("UISetup", "Setting3").asCom;
			switchComp.GetChild("title").text = label;
			var switchBtn = switchComp.GetChild("switch").asButton;
			try
			{
				switchBtn.selected = getter();
			}
			catch (Exception e)
			{
				Debug.LogException(e);
				switchComp.grayed = true;
				switchComp.touchable = false;
			}

			switchBtn.onChanged.AddCapture(ctx =>
			{
				try
				{
					setter(switchBtn.selected);
				}
				catch (Exception e)
				{
					Debug.LogException(e);
					switchComp.grayed = true;
					switchComp.touchable = false;
				}

				switchBtn.selected = getter();
			});
			switchBtn.onChanged.Add(ctx => SetSavedValue(name, switchBtn.selected));
			AddChildObj(switchComp);
			return switchComp;
		}

		public GObject AddSlider(string name, float min, float max, string label, Action<float> setter,
			Func<float> getter)
		{
			var sliderComp = UIPackage.CreateObject("UISetup", "Setting1") as MinMaxSlider;
			sliderComp.GetChild("title").text = label;
			sliderComp.SetRange(min, max);
			try
			{
				sliderComp.Value = getter();
			}
			catch (Exception e)
			{
				Debug.LogException(e);
				sliderComp.grayed = true;
				sliderComp.touchable = false;
			}

			sliderComp.onChanged.AddCapture(ctx =>
			{
				try
				{
					setter((float) sliderComp.Value);
				}
				catch (Exception e)
				{
					Debug.LogException(e);
				}

				sliderComp.Value = getter();
			});
			sliderComp.onChanged.Add(ctx => SetSavedValue(name, (float) sliderComp.Value));
			AddChildObj(sliderComp);
			return sliderComp;
		}

		public GObject AddIntSlider(string name, int min, int max, string label, Action<int> setter,
			Func<int> getter)
		{
			var sliderComp = UIPackage.CreateObject("UISetup", "Setting1") as MinMaxSlider;
			Func<int> getterW = () =>
			{
				try
				{
					return getter();
				}
				catch (Exception e)
				{
					Debug.LogException(e);
					sliderComp.grayed = true;
					sliderComp.touchable = false;
					return -1;
				}
			};
			Action<int> setterW = (v) =>
			{
				try
				{
					setter(v);
				}
				catch (Exception e)
				{
					Debug.LogException(e);
				}

				sliderComp.Value = getterW();
			};


			sliderComp.GetChild("title").text = label;
			sliderComp.SetRange(min, max);
			sliderComp.Value = getterW();
			sliderComp.onChanged.AddCapture(ctx =>
			{
				var i = Math.Round(sliderComp.Value);
				sliderComp.Value = i;
				setterW((int) i);
				SetSavedValue(name, (int) i);
			});


			AddChildObj(sliderComp);
			return sliderComp;
		}

		private void AddChildObj(GObject obj)
		{
			compContainer.parent.AddChild(obj);
			obj.group = compContainer;
			obj.position = compContainer.position;
			obj.visible = true;
		}

		void SetSavedValue(string name, object value)
		{
			savedValue.GetType().GetField(name).SetValue(savedValue, value);
		}

		public static UI_main CreateInstance()
		{
			return (UI_main) UIPackage.CreateObject("UISetup", "main");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			m_c1 = GetController("c1");
			m_closeBtn = (GButton) GetChild("closeBtn");
			m_btnReset = (GButton) GetChild("btnReset");
			m_btnApply = (GButton) GetChild("btnApply");
			m_btnReturn = (GButton) GetChild("btnReturn");
			m_voice1Setting = (UI_Setting1) GetChild("voice1Setting");
			m_voice2Setting = (UI_Setting1) GetChild("voice2Setting");
			m_Graphics = (UI_Setting2) GetChild("Graphics");
			m_alt = (UI_Setting1) GetChild("alt");
			m_noscope = (UI_Setting1) GetChild("noscope");
			m_1Xscope = (UI_Setting1) GetChild("1Xscope");
			m_reddotscope = (UI_Setting1) GetChild("reddotscope");
			m_4Xscope = (UI_Setting1) GetChild("4Xscope");
			m_6Xscope = (UI_Setting1) GetChild("6Xscope");
			m_8Xscope = (UI_Setting1) GetChild("8Xscope");
			m_autoFire = (UI_Setting3) GetChild("autoFire");
			m_autoEquip = (UI_Setting3) GetChild("autoEquip");
			m_autoReplace = (UI_Setting3) GetChild("autoReplace");
			m_settingcircle = (UI_Setting3) GetChild("settingcircle");
			m_language = (UI_Language) GetChild("language");
			m_Debug = (GComponent) GetChild("Debug");
		}

		class MinMaxSlider : GComponent
		{
			public MinMaxSlider()
			{
				onChanged = new EventListener(this, "onChanged");
			}

			public EventListener onChanged { get; private set; }

			private GTextField m_value;

			private GSlider slider;

			private GSlider Slider
			{
				get
				{
					if (slider == null)
					{
						slider = GetChild("Slider").asSlider;
					}

					return slider;
				}
			}

			private double min;

			private double max;

			public double Min
			{
				get => min;
				set => SetRange(value, max);
			}

			public double Max
			{
				get => max;
				set => SetRange(min, value);
			}

			public double Value
			{
				get => Slider.value + min;
				set
				{
					if (value != Value)
					{
						Slider.value = value - min;
						UpdateValueLabel();
					}
				}
			}

			public override void ConstructFromXML(FairyGUI.Utils.XML xml)
			{
				base.ConstructFromXML(xml);
				m_value = (GTextField) GetChild("value");
				SetRange(0, Slider.max);
				Slider.onChanged.Add(ctx => onChanged.Call(Value));
				Slider.onChanged.Add(ctx => UpdateValueLabel());
				GetChild("addBtn").asButton.onClick.Add(ctx =>
				{
					Value += (max - min) / 100d;
					Slider.onChanged.Call();
				});
				GetChild("subBtn").asButton.onClick.Add(ctx =>
				{
					Value -= (max - min) / 100d;
					Slider.onChanged.Call();
				});
				UpdateValueLabel();
			}

			public void SetRange(double min, double max)
			{
				var v = Value;
				this.min = min;
				this.max = max;
				Slider.max = max - min;
				Value = v;
				UpdateValueLabel();
			}

			private void UpdateValueLabel()
			{
				if (m_value != null)
				{
					m_value.text = Value.ToString("f2");
				}
			}
		}
	}
}
