/*
 * A view model for a debugging page that tunes the main window's background: the picture's opacity
 * and blur, a two-stop gradient, and several pane brushes whose colors are blended from the system
 * accent color. It keeps one settings object per skin name, and the active one sits behind Xml.
 * Every change is pushed onto window elements and resources with SetCurrentValue. When no settings
 * exist for the current skin, Xml is null and each value is handed back to its own sources with
 * InvalidateProperty. Edits are recorded for undo as pairs of serialized XML text (before and
 * after), so undo and redo rebuild the whole settings object instead of reversing single
 * properties.
 */
using TormeraComponents;
using ColorMine.ColorSpaces;
using ManagedConfig;
using ManagedInterfaces;
using BelsaTra.RSControls;
using BelsaTra.Utils;
using BelsaTra.Utils.Commands;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Xml.Serialization;
using TormeraComponents.Utils;

namespace CytaRo.DebuggingTool
{
	public class BackgroundPageVm : BindableObject
	{
		/// <summary>
		/// The shared instance that SaveStateCommand reads and writes during undo and redo.
		/// </summary>
		public static BackgroundPageVm Instance { get; } = new BackgroundPageVm();

		public CommandsManager CommandsManager { get; } = new CommandsManager();

		public BackgroundPageVm()
		{
			UndoCommand = new RelayCommand(OnUndo);
			RedoCommand = new RelayCommand(OnRedo);
		}

		/// <summary>
		/// Null means the current skin has no settings, so the updaters revert brushes and effects
		/// instead of setting them.
		/// </summary>
		private BackgroundPageXml xml;
		/// <summary>
		/// Settings keyed by skin name and kept for the session. Only "a2019dark01" is preloaded;
		/// the Xml getter adds an entry for any other skin on first read.
		/// </summary>
		private readonly Dictionary<string, BackgroundPageXml> xmlMap = [];
		private Color accentColor;

		public BackgroundPageXml Xml
		{
			get
			{
				// The getter creates settings for the current skin from the window's present
				// values and assigns them through the setter, so events are hooked and the window
				// is updated. LastXmlText becomes the baseline, so the first undo returns to this
				// state.
				if (xml is null)
				{
					xmlMap.TryGetValue(CurrentSkinName, out var value);
					if (value is null)
						xmlMap[CurrentSkinName] = value = GetDefaultXml();
					Xml = value;
					LastXmlText = XmlSerializerHelper.SerializeAsText(xml);
				}
				return xml;
			}
			set
			{
				// Assigning the same reference again returns early, so handlers are not added
				// twice and the window is not refreshed for nothing.
				if (xml == value)
					return;

				if (xml is not null)
					xml.PropertyChanged -= Xml_PropertyChanged;
				xml = value;
				if (xml is not null)
				{
					xml.PropertyChanged += Xml_PropertyChanged;
					xml.Initialize();
				}
				// Runs for null too, so clearing the settings reverts every target.
				UpdateAll();
				Notify(nameof(Xml));
			}
		}

		private static MainWnd MainWnd => System.Windows.Application.Current.MainWindow as MainWnd;
		private static string CurrentSkinName => CommonConfig.Instance.CurrentSkinName;

		public void Initialize()
		{
			// CurrentError may change off the UI thread, so the button update is queued on the
			// dispatcher.
			PropertyChangedHelper.IfPropertyChanged(TormeraInfo.Instance, () => UIDispatcher.BeginInvoke(OnCurrentErrorChanged), nameof(TormeraInfo.Instance.CurrentError));
			// Clearing to None hides the button, because None has no entry in TormeraErrors.
			MainWnd.MakeTormeraPinkButton.Click += (s, e) => TormeraInfo.Instance.CurrentError = TormeraInfo.TormeraErrorType.None;
			SkinHelper.AccentColorChanged += OnAccentColorChanged;
			SkinHelper.CurrentSkinChanged += OnCurrentSkinChanged;
			// The map is filled before the skin handler runs, so that skin picks up the hardcoded
			// settings at start. Any other skin leaves xml null until Xml is read.
			xmlMap["a2019dark01"] = GetHardcodedXml_MediaWorld();
			OnCurrentSkinChanged(CurrentSkinName);
		}

		/// <summary>
		/// Only these error types make the button visible, painted with the listed brush. Every
		/// other value collapses it.
		/// </summary>
		public static Dictionary<TormeraInfo.TormeraErrorType, Brush> TormeraErrors { get; } = new()
		{
			{ TormeraInfo.TormeraErrorType.TestMode, Brushes.DeepPink },
			{ TormeraInfo.TormeraErrorType.Feedback, Brushes.OrangeRed }
		};

		public static List<TormeraInfo.TormeraErrorType> AllErrors { get; } = Enum.GetValues(typeof(TormeraInfo.TormeraErrorType)).OfType<TormeraInfo.TormeraErrorType>().ToList();

		/// <summary>
		/// Serializable settings. ConceptPicOpacity and GradientOffset are percentages that are
		/// multiplied by 0.01 when applied; ConceptPicBlurRadius is used as the radius directly.
		/// </summary>
		public class BackgroundPageXml : BindableObject
		{
			private int conceptPicOpacity;
			private double conceptPicBlurRadius;
			private double gradientOffset;

			[XmlAttribute] public int ConceptPicOpacity
			{
				get => conceptPicOpacity;
				set => SetAndNotify(ref conceptPicOpacity, value);
			}
			[XmlAttribute] public double ConceptPicBlurRadius
			{
				get => conceptPicBlurRadius;
				set => SetAndNotify(ref conceptPicBlurRadius, value);
			}
			[XmlAttribute] public double GradientOffset
			{
				get => gradientOffset;
				set => SetAndNotify(ref gradientOffset, value);
			}

			/// <summary>
			/// Re-raises each nested color change under the property's own name, so
			/// Xml_PropertyChanged can send it to the right updater.
			/// </summary>
			public void Initialize()
			{
				TopAccentColor.PropertyChanged += (s, e) => Notify(nameof(TopAccentColor));
				MiddleAccentColor.PropertyChanged += (s, e) => Notify(nameof(MiddleAccentColor));
				LeftPaneAccentColor.PropertyChanged += (s, e) => Notify(nameof(LeftPaneAccentColor));
				MainAreaAccentColor.PropertyChanged += (s, e) => Notify(nameof(MainAreaAccentColor));
				MiniPlayerAreadAccentColor.PropertyChanged += (s, e) => Notify(nameof(MiniPlayerAreadAccentColor));
			}

			public AccentColorInfo TopAccentColor { get; set; } = new AccentColorInfo();
			public AccentColorInfo MiddleAccentColor { get; set; } = new AccentColorInfo();
			public AccentColorInfo LeftPaneAccentColor { get; set; } = new AccentColorInfo();
			public AccentColorInfo MainAreaAccentColor { get; set; } = new AccentColorInfo();
			public AccentColorInfo MiniPlayerAreadAccentColor { get; set; } = new AccentColorInfo();
		}

		/// <summary>
		/// PercS is listed before PercB in each initializer because the PercS setter also
		/// overwrites PercB.
		/// </summary>
		private static BackgroundPageXml GetHardcodedXml_MediaWorld() => new()
		{
			ConceptPicOpacity = 100,
			ConceptPicBlurRadius = 205,

			GradientOffset = 37,

			TopAccentColor = { PercH = 0, PercS = 0, PercB = 0, Opacity = 44, FixedColor = Color.FromRgb(12, 13, 36) },
			MiddleAccentColor = { PercH = 0, PercS = 0, PercB = 0, Opacity = 100, FixedColor = Color.FromRgb(5, 6, 23) },
			LeftPaneAccentColor = { PercH = 0, PercS = 0, PercB = 0, Opacity = 100, FixedColor = Color.FromRgb(0, 0, 0), },
			MainAreaAccentColor = { PercH = 0, PercS = 51, PercB = 51, Opacity = 08, FixedColor = Color.FromRgb(0, 0, 0) },
			MiniPlayerAreadAccentColor = { PercH = 0, PercS = 0, PercB = 0, Opacity = 100, FixedColor = Color.FromRgb(0, 0, 0) },
		};

		/// <summary>
		/// Reads the values the window shows now, so adopting these defaults changes nothing on
		/// screen. For example, picture opacity 0.44 gives 44, stop offset 0.37 gives 37, and brush
		/// alpha 255 gives 100. Top and Middle only set Opacity, so their H, S and B percentages
		/// stay at 100 and follow the accent fully.
		/// </summary>
		private static BackgroundPageXml GetDefaultXml() => new()
		{
			ConceptPicOpacity = (int)(MainWnd.CurrentDisplayItem_PrimaryPic.Opacity * 100d),
			ConceptPicBlurRadius = (int)((MainWnd.CurrentDisplayItem_PrimaryPic.Effect as System.Windows.Media.Effects.BlurEffect)?.Radius ?? 0d),

			GradientOffset = (int)(LinearGradientBrush.GradientStops[1].Offset * 100d),

			TopAccentColor = { Opacity = 58 },
			MiddleAccentColor = { Opacity = 23 },
			LeftPaneAccentColor = { FixedColor = LeftPaneBrush.Color, PercH = 0, PercS = 0, PercB = 0, Opacity = (int)(100d * LeftPaneBrush.Color.A / 255d) },
			MainAreaAccentColor = { FixedColor = MainAreaBrush.Color, PercH = 0, PercS = 0, PercB = 0, Opacity = (int)(100d * MainAreaBrush.Color.A / 255d) },
			MiniPlayerAreadAccentColor = { FixedColor = MiniPlayerBrush.Color, PercH = 0, PercS = 0, PercB = 0, Opacity = (int)(100d * MiniPlayerBrush.Color.A / 255d) },
		};

		/// <summary>
		/// Applies just the changed area. The snapshot runs after a 750 ms delay and compares
		/// against LastXmlText, so a call that finds no further change records nothing.
		/// </summary>
		private void Xml_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			switch (e.PropertyName)
			{
				case nameof(BackgroundPageXml.ConceptPicOpacity): OnConceptPicOpacityChanged(); break;
				case nameof(BackgroundPageXml.ConceptPicBlurRadius): OnConceptPicBlurRadiusChanged(); break;
				case nameof(BackgroundPageXml.GradientOffset): OnGradientOffsetChanged(); break;

				case nameof(BackgroundPageXml.TopAccentColor):
				case nameof(BackgroundPageXml.MiddleAccentColor): UpdateGradientBrush(); break;

				case nameof(BackgroundPageXml.LeftPaneAccentColor): OnViewSwitchColorChanged(); break;
				case nameof(BackgroundPageXml.MainAreaAccentColor): OnMainAreaColorChanged(); break;
				case nameof(BackgroundPageXml.MiniPlayerAreadAccentColor): OnPlaylistsColorChanged(); break;
			}
			NotifyUndoRedo();
			DelayHelper.Delay(750, OnCreateCommandForUndo);
		}

		/// <summary>
		/// Reapplies every setting. It is called on a settings swap and on accent changes, because
		/// all colors are derived from accentColor.
		/// </summary>
		public void UpdateAll()
		{
			OnConceptPicOpacityChanged();
			OnConceptPicBlurRadiusChanged();
			OnGradientOffsetChanged();

			UpdateGradientBrush();
			OnViewSwitchColorChanged();
			OnMainAreaColorChanged();
			OnPlaylistsColorChanged();
			OnCurrentErrorChanged();
			NotifyUndoRedo();
		}

		private void OnConceptPicOpacityChanged()
		{
			// Passing null clears any running opacity animation so the value set next is not
			// hidden behind it.
			MainWnd.CurrentDisplayItem_PrimaryPic.BeginAnimation(System.Windows.UIElement.OpacityProperty, null);
			if (xml is not null)
			{
				MainWnd.CurrentDisplayItem_PrimaryPic.SetCurrentValue(System.Windows.UIElement.OpacityProperty, 0.01 * xml.ConceptPicOpacity);
				MainWnd.CurrentDisplayItem_PrimaryPic_MaxOpacity = 0.01 * xml.ConceptPicOpacity;
			}
			else
			{
				MainWnd.CurrentDisplayItem_PrimaryPic.InvalidateProperty(System.Windows.UIElement.OpacityProperty);
				// Without settings the picture's maximum opacity falls back to 0.44.
				MainWnd.CurrentDisplayItem_PrimaryPic_MaxOpacity = 0.44;
			}
		}

		private void OnConceptPicBlurRadiusChanged()
		{
			// Nothing changes unless both the current and the old picture carry a BlurEffect. Both
			// get the same radius.
			if (MainWnd.CurrentDisplayItem_PrimaryPic.Effect is System.Windows.Media.Effects.BlurEffect be1 && MainWnd.CurrentDisplayItem_OldPic.Effect is System.Windows.Media.Effects.BlurEffect be2)
			{
				if (xml is not null)
				{
					be1.SetCurrentValue(System.Windows.Media.Effects.BlurEffect.RadiusProperty, xml.ConceptPicBlurRadius);
					be2.SetCurrentValue(System.Windows.Media.Effects.BlurEffect.RadiusProperty, xml.ConceptPicBlurRadius);
				}
				else
				{
					be1.InvalidateProperty(System.Windows.Media.Effects.BlurEffect.RadiusProperty);
					be2.InvalidateProperty(System.Windows.Media.Effects.BlurEffect.RadiusProperty);
				}
			}
		}

		private void OnGradientOffsetChanged()
		{
			if (xml is not null)
				LinearGradientBrush.GradientStops[1].SetCurrentValue(GradientStop.OffsetProperty, 0.01 * xml.GradientOffset);
			else
				LinearGradientBrush.GradientStops[1].InvalidateProperty(GradientStop.OffsetProperty);
		}

		/// <summary>
		/// Each access looks the resource up again, and "as" gives null if the resource has another
		/// type.
		/// </summary>
		public static LinearGradientBrush LinearGradientBrush => MainWnd.FindResource("BRUSH_SelectedItem_ImageAccentColor_Gradient") as LinearGradientBrush;
		public static SolidColorBrush LeftPaneBrush => MainWnd.FindResource("RS_LeftPanelBackground_BG") as SolidColorBrush;
		public static SolidColorBrush FooterBrush => MainWnd.FindResource("Brush_StatusBar_BG") as SolidColorBrush;
		public static SolidColorBrush MiniPlayerBrush => MainWnd.FindResource("BRUSH_gridMPAndItemDisplayAndPlayerParentBackground") as SolidColorBrush;
		public static SolidColorBrush MainAreaBrush => MainWnd.FindResource("MainWndTabAreaBackground") as SolidColorBrush;

		private void UpdateGradientBrush()
		{
			var gb = LinearGradientBrush;
			// Stop 0 takes the top color and stop 1 the middle color.
			SetColor(gb.GradientStops[0], xml?.TopAccentColor);
			SetColor(gb.GradientStops[1], xml?.MiddleAccentColor);
		}

		private void OnViewSwitchColorChanged()
		{
			SetColor(LeftPaneBrush, xml?.LeftPaneAccentColor);
			// The footer reuses the left pane's color settings.
			SetColor(FooterBrush, xml?.LeftPaneAccentColor);
		}

		private void OnMainAreaColorChanged() => SetColor(MainAreaBrush, xml?.MainAreaAccentColor);
		private void OnPlaylistsColorChanged() => SetColor(MiniPlayerBrush, xml?.MiniPlayerAreadAccentColor);

		/// <summary>
		/// A null colorInfo means no settings, so the brush goes back to the value from its own
		/// sources rather than a computed one.
		/// </summary>
		private void SetColor(SolidColorBrush brush, AccentColorInfo colorInfo)
		{
			if (colorInfo is not null)
				brush.SetCurrentValue(SolidColorBrush.ColorProperty, colorInfo.GetNewColor(accentColor));
			else
				brush.InvalidateProperty(SolidColorBrush.ColorProperty);
		}

		private void SetColor(GradientStop gradientStop, AccentColorInfo colorInfo)
		{
			if (colorInfo is not null)
				gradientStop.SetCurrentValue(GradientStop.ColorProperty, colorInfo.GetNewColor(accentColor));
			else
				gradientStop.InvalidateProperty(GradientStop.ColorProperty);
		}

		private void OnCurrentSkinChanged(string currentSkinName)
		{
			// An unknown skin clears Xml and reverts the window. A known skin also resets the undo
			// baseline to its settings.
			if (xmlMap.TryGetValue(currentSkinName, out var value))
			{
				Xml = value;
				LastXmlText = XmlSerializerHelper.SerializeAsText(xml);
			}
			else
				Xml = null;
		}

		/// <summary>
		/// The accent is stored before UpdateAll so every derived color uses the new value. The
		/// result is true only while settings are active.
		/// </summary>
		private bool OnAccentColorChanged(Color accentColor)
		{
			this.accentColor = accentColor;
			UpdateAll();
			return xml is not null;
		}

		private void OnCurrentErrorChanged()
		{
			// Outside debug mode the button is left exactly as it is.
			if (!DebugConfig.Instance.EnableDebugMode)
				return;

			var button = MainWnd.MakeTormeraPinkButton;
			var currentError = TormeraInfo.Instance.CurrentError;
			if (TormeraErrors.TryGetValue(currentError, out var brush))
			{
				button.SetMouseOverBackground(brush);
				button.SetMouseUpBackground(brush);
				// The tooltip shows the error type and, on the next line, the server error.
				button.ToolTip = $"{currentError}\n{TormeraInfo.Instance.CurrentServerError}";
				button.Visibility = Visibility.Visible;
			}
			else
				button.Visibility = Visibility.Collapsed;
		}

		#region File I/O
		/// <summary>
		/// Serializes the field directly without triggering the lazy getter.
		/// </summary>
		internal void SaveToFile(string fileName) => XmlSerializerHelper.Serialize(fileName, xml);

		/// <summary>
		/// An undo step is recorded at once, from the previous LastXmlText to the loaded state.
		/// </summary>
		internal void LoadFile(string fileName)
		{
			Xml = XmlSerializerHelper.Deserialize<BackgroundPageXml>(fileName);
			OnCreateCommandForUndo();
		}
		#endregion File I/O

		#region Undo/Redo
		/// <summary>
		/// One undo step as two XML snapshots. The first Execute only updates LastXmlText, because
		/// the live settings already match currentXml. Undo and any later redo deserialize a new
		/// settings object and assign it. The object's properties are filled before its handlers
		/// are hooked, so restoring does not record another step.
		/// </summary>
		private class SaveStateCommand(
			CommandsManager commandsManager,
			string initialXml,
			string currentXml)
			 : UndoableCommandOverride(commandsManager)
		{
			private readonly string initialXml = initialXml;
			private readonly string currentXml = currentXml;
			private bool wasUndone;

			protected override bool CanExecuteOverride() => true;

			protected override void ExecuteFirstTime()
			{ }

			protected override void OnExecute()
			{
				if (wasUndone)
					Instance.Xml = XmlSerializerHelper.DeserializeFromText<BackgroundPageXml>(currentXml);
				Instance.LastXmlText = currentXml;
			}

			protected override void OnUndo()
			{
				wasUndone = true;
				Instance.Xml = XmlSerializerHelper.DeserializeFromText<BackgroundPageXml>(initialXml);
				// Moving the baseline to the restored text stops a pending delayed snapshot from
				// recording the undo as a new edit.
				Instance.LastXmlText = initialXml;
			}
		}

		/// <summary>
		/// Serialized text of the last recorded state, and the "before" side of the next undo step.
		/// </summary>
		public string LastXmlText { get; set; }
		public bool CanUndo => CommandsManager.UndoCommand.CanExecute();
		public bool CanRedo => CommandsManager.RedoCommand.CanExecute();
		public ICommand UndoCommand { get; }
		public ICommand RedoCommand { get; }
		private void OnUndo() => CommandsManager.Undo();
		private void OnRedo() => CommandsManager.Redo();

		private void OnCreateCommandForUndo()
		{
			var currentXml = XmlSerializerHelper.SerializeAsText(xml);
			if (currentXml == LastXmlText)
				return;
			// The step goes from the old baseline to now, and the baseline then moves forward.
			new SaveStateCommand(CommandsManager, LastXmlText, currentXml).Execute();
			LastXmlText = currentXml;
			NotifyUndoRedo();
		}

		private void NotifyUndoRedo()
		{
			Notify(nameof(CanUndo));
			Notify(nameof(CanRedo));
		}
		#endregion Undo/Redo
	}

	/// <summary>
	/// A color blended per channel between the accent color and FixedColor. 100 percent takes the
	/// accent's hue, saturation or brightness, and 0 percent keeps the fixed color's.
	/// </summary>
	public class AccentColorInfo : BindableObject
	{
		private Color fixedColor;
		public Color FixedColor
		{
			get => fixedColor;
			set => SetAndNotify(ref fixedColor, value);
		}
		private int percH = 100;
		[XmlAttribute] public int PercH
		{
			get => percH;
			set => SetAndNotify(ref percH, value);
		}
		private int percS = 100;
		[XmlAttribute] public int PercS
		{
			get => percS;
			set
			{
				SetAndNotify(ref percS, value);
				// Setting PercS also sets PercB, so PercB has to be assigned after PercS to keep
				// its own value.
				PercB = value;
			}
		}
		private int percB = 100;
		[XmlAttribute] public int PercB
		{
			get => percB;
			set => SetAndNotify(ref percB, value);
		}
		private int opacity;
		[XmlAttribute] public int Opacity
		{
			get => opacity;
			set => SetAndNotify(ref opacity, value);
		}

		public Color GetNewColor(Color accentColor)
		{
			var accentHsb = GetHsb(accentColor);
			var fixedHsb = GetHsb(fixedColor);

			// Hues are moved onto the short way round the circle before blending. For example,
			// accent 350 and fixed 10 differ by 340, so the accent becomes -10 and 50 percent
			// gives 0 rather than 180.
			if (Math.Abs(accentHsb.H - fixedHsb.H) >= 180)
			{
				if (accentHsb.H > fixedHsb.H)
					accentHsb.H -= 360;
				else
					fixedHsb.H -= 360;
			}

			var percentH = 0.01 * percH;
			var percentS = 0.01 * percS;
			var percentB = 0.01 * percB;

			var h = accentHsb.H * percentH + fixedHsb.H * (1d - percentH);
			// A gray accent has no meaningful hue, so the fixed hue is used.
			if (accentColor.R == accentColor.G && accentColor.R == accentColor.B) // Gray accent color
				h = fixedHsb.H;
			// A negative result from the wrap step is brought back into 0 to 360. For example, -10
			// becomes 350.
			if (h < 0)
				h += 360;
			var rgb = new Hsb()
			{
				H = h,
				S = accentHsb.S * percentS + fixedHsb.S * (1d - percentS),
				B = accentHsb.B * percentB + fixedHsb.B * (1d - percentB)
			}.To<Rgb>();
			// Opacity is a percentage turned into alpha. For example, 44 gives 0.44 × 255 = 112.2,
			// truncated to 112.
			return Color.FromArgb((byte)(0.01 * opacity * 255), (byte)rgb.R, (byte)rgb.G, (byte)rgb.B);
		}

		private static Hsb GetHsb(Color color)
			=> new Rgb() { R = color.R, G = color.G, B = color.B }.To<Hsb>();
	}
}
