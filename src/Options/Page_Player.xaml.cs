/*
 * Options page for player settings. The code-behind opens the equalizer window, and the view model
 * holds skip buttons, skip length, equalizer state, subtitle display and the default text
 * encoding. Subtitle positions and sizes are turned into combo box items once, in a static
 * constructor, and every instance shares them, while the encoding list is rebuilt on each
 * OnLoadSettings. Each setting is wrapped in a ResettableValue with its current value, a fixed
 * default and a lambda that writes a new value to PlayerConfig, EqualizerDataModel or the media
 * player.
 */
using TormeraComponents;
using ManagedConfig;
using BelsaTra.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;

namespace CytaRo.Options
{
    public partial class Page_Player : PageBase
    {
        public Page_Player()
        {
            InitializeComponent();
        }

        private void ConfigureEqualizer_Click(object sender, RoutedEventArgs e)
        {
            // The equalizer window receives the main window reference held by PageContent.
            EqualizerWindow.showEqualizer(PageContent.MainWndRef);
        }
    }

    /// <summary>
    /// Pairs a value with its display text for combo boxes. getText is called from this base
    /// constructor before any derived constructor body runs, so an override must work from its
    /// argument alone and not from derived instance state.
    /// </summary>
    public abstract class _ComboBoxItem<T>
    {
        protected abstract string getText(T value);

        public T Value { get; set; }

        public string DisplayText { get; set; }

        public _ComboBoxItem(T value)
        {
            Value = value;
            DisplayText = getText(value);
        }
    }

    public class Page_PlayerVm : PageBaseVm
    {
        private static List<_Subtitle_Position> allSubtitlePositions;
        private static List<_Subtitle_Size> allSubtitleSizes;

        static Page_PlayerVm()
        {
            allSubtitlePositions = new List<_Subtitle_Position>();
            allSubtitleSizes = new List<_Subtitle_Size>();

            // Enum.GetValues returns the values sorted by their underlying numbers, so the combo
            // boxes list them in that order, not in the order of the switch cases below.
            foreach(PlayerConfig.SubtitlePositions sp in Enum.GetValues(typeof(PlayerConfig.SubtitlePositions)))
            {
                allSubtitlePositions.Add(new _Subtitle_Position(sp));
            }

            foreach(PlayerConfig.SubtitleSizes sp in Enum.GetValues(typeof(PlayerConfig.SubtitleSizes)))
            {
                allSubtitleSizes.Add(new _Subtitle_Size(sp));
            }
        }

        public Page_PlayerVm()
        {
        }

        public ResettableValue<bool> ShowSkipButtons { get; private set; }

        public ResettableValue<int> SkipDuration { get; private set; }

        public ResettableValue<bool> IsEqualizerActive { get; private set; }

        public ResettableValue<bool> ShowDefaultSubtitle { get; private set; }

        public ResettableValue<PlayerConfig.SubtitlePositions> SubtitlePosition { get; private set; }

        public ResettableValue<PlayerConfig.SubtitleSizes> SubtitleSize { get; private set; }

        public ResettableValue<int> DefaultEncoding { get; private set; }

        public List<_EncodingInfo> AllEncodings { get; private set; }

        public List<_Subtitle_Position> AllPositions { get { return allSubtitlePositions; } }

        public List<_Subtitle_Size> AllSizes { get { return allSubtitleSizes; } }

        public override void OnLoadSettings()
        {
            PlayerConfig playerConfig = PlayerConfig.Instance;
            EqualizerDataModel equalizerDm = EqualizerDataModel.Instance;

            // Each lambda captures the config instance read above, so writes go to that instance
            // even if Instance later returns another one.
            ShowSkipButtons = new ResettableValue<bool>(playerConfig.ShowSkipButtons, true, (bool v) => { playerConfig.ShowSkipButtons = v; });
            SkipDuration = new ResettableValue<int>(playerConfig.SkipDuration, 10, (int v) => { playerConfig.SkipDuration = v; });
            IsEqualizerActive = new ResettableValue<bool>(equalizerDm.IsEqualizerActive, true, (bool v) => { equalizerDm.IsEqualizerActive = v; });
            ShowDefaultSubtitle = new ResettableValue<bool>(playerConfig.ShowDefaultSubtitle, true, (bool v) => { playerConfig.ShowDefaultSubtitle = v; });
            SubtitlePosition = new ResettableValue<PlayerConfig.SubtitlePositions>(playerConfig.SubtitlePosition, PlayerConfig.SubtitlePositions.Bottom, (PlayerConfig.SubtitlePositions p) => { playerConfig.SubtitlePosition = p; });
            SubtitleSize = new ResettableValue<PlayerConfig.SubtitleSizes>(playerConfig.SubtitleSize, PlayerConfig.SubtitleSizes.Medium, (PlayerConfig.SubtitleSizes s) => { playerConfig.SubtitleSize = s; });

            // The default of -1 matches the CodePage of the automatic entry placed at the head of
            // AllEncodings.
            DefaultEncoding = new ResettableValue<int>(GlobalPlayer.MediaPlayerNET.Instance.DefaultEncodingCode, -1, (int c) => { GlobalPlayer.MediaPlayerNET.Instance.DefaultEncodingCode = c; });

            // Drops every encoding whose name contains MAC or IBM in any letter case, for example
            // macintosh or ibm437, and wraps the rest.
            AllEncodings = System.Text.Encoding.GetEncodings().Where((System.Text.EncodingInfo e) => { return !e.Name.ToUpperInvariant().Contains("MAC") && !e.Name.ToUpperInvariant().Contains("IBM"); }).Select((System.Text.EncodingInfo e) => { return new _EncodingInfo(e); }).ToList();

            // Code pages 1250 to 1258 are collected, removed and reinserted at the front in their
            // existing order. Remove matches by reference because _EncodingInfo does not override
            // Equals, so it takes out exactly these items. For example, Windows-1252 moves ahead
            // of utf-8 (65001).
            List<_EncodingInfo> specialLangItems = AllEncodings.Where((_EncodingInfo e) => { return e.CodePage >= 1250 && e.CodePage <= 1258; }).ToList();
            specialLangItems.ForEach((_EncodingInfo e) => { AllEncodings.Remove(e); });

            AllEncodings.InsertRange(0, specialLangItems);
            // Inserted last so the null entry, shown as the automatic choice, ends up at index 0,
            // ahead of the 1250 to 1258 group.
            AllEncodings.Insert(0, new _EncodingInfo(null));
        }

        public class _Subtitle_Position : _ComboBoxItem<PlayerConfig.SubtitlePositions>
        {
            protected override string getText(PlayerConfig.SubtitlePositions value)
            {
                switch(value)
                {
                    case PlayerConfig.SubtitlePositions.Center:
                        return GUIUtils.GetStringResource("optionsWindow_Player_SubtitlePosition_Center");

                    case PlayerConfig.SubtitlePositions.Left:
                        return GUIUtils.GetStringResource("optionsWindow_Player_SubtitlePosition_Left");

                    case PlayerConfig.SubtitlePositions.Right:
                        return GUIUtils.GetStringResource("optionsWindow_Player_SubtitlePosition_Right");

                    case PlayerConfig.SubtitlePositions.Top:
                        return GUIUtils.GetStringResource("optionsWindow_Player_SubtitlePosition_Top");

                    case PlayerConfig.SubtitlePositions.Bottom:
                        return GUIUtils.GetStringResource("optionsWindow_Player_SubtitlePosition_Bottom");

                    case PlayerConfig.SubtitlePositions.TopLeft:
                        return GUIUtils.GetStringResource("optionsWindow_Player_SubtitlePosition_TopLeft");

                    case PlayerConfig.SubtitlePositions.TopRight:
                        return GUIUtils.GetStringResource("optionsWindow_Player_SubtitlePosition_TopRight");

                    case PlayerConfig.SubtitlePositions.BottomLeft:
                        return GUIUtils.GetStringResource("optionsWindow_Player_SubtitlePosition_BottomLeft");

                    case PlayerConfig.SubtitlePositions.BottomRight:
                        return GUIUtils.GetStringResource("optionsWindow_Player_SubtitlePosition_BottomRight");

                    // Values without a resource key fall back to the enum name.
                    default:
                        return value.ToString();
                }
            }

            public _Subtitle_Position(PlayerConfig.SubtitlePositions value) : base(value)
            {
            }
        }

        public class _Subtitle_Size : _ComboBoxItem<PlayerConfig.SubtitleSizes>
        {
            protected override string getText(PlayerConfig.SubtitleSizes value)
            {
                switch(value)
                {
                    case PlayerConfig.SubtitleSizes.Small:
                        return GUIUtils.GetStringResource("optionsWindow_Player_SubtitleSize_Small");

                    case PlayerConfig.SubtitleSizes.Medium:
                        return GUIUtils.GetStringResource("optionsWindow_Player_SubtitleSize_Medium");

                    case PlayerConfig.SubtitleSizes.Large:
                        return GUIUtils.GetStringResource("optionsWindow_Player_SubtitleSize_Large");

                    default:
                        return value.ToString();
                }
            }

            public _Subtitle_Size(PlayerConfig.SubtitleSizes value) : base(value)
            {
            }
        }

        public class _EncodingInfo : _ComboBoxItem<System.Text.EncodingInfo>
        {
            public _EncodingInfo(System.Text.EncodingInfo value) : base(value)
            {
            }

            protected override string getText(System.Text.EncodingInfo value)
            {
                // A null encoding is the automatic entry and takes its text from the resource
                // string.
                return value?.DisplayName ?? GUIUtils.GetStringResource("optionsWindow_Player_Encoding_Auto");
            }

            /// <summary>
            /// Yields -1 for the automatic entry so it lines up with the default of
            /// DefaultEncoding.
            /// </summary>
            public int CodePage { get { return Value != null ? Value.CodePage : -1; } }
        }
    }
}
