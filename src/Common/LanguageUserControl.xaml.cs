/*
 * Shows a language as a long name and a short ISO code in two template parts, with a tooltip
 * carrying a second long name. The culture comes either directly through LanguageInfo or from
 * LanguageText, which is resolved into LanguageInfo. Changing the culture or either display mode
 * rewrites the texts. That happens only once OnApplyTemplate has found the LongText and ShortText
 * elements, so values set earlier are shown when the template arrives.
 */
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using TormeraComponents.Utils;

namespace CytaRo.Common {
    public partial class LanguageUserControl : UserControl {
        /// <summary>
        /// Each change reruns UpdateItemText; a culture resolved from LanguageText also arrives
        /// here.
        /// </summary>
        public static readonly DependencyProperty LanguageInfoProperty = DependencyProperty.Register(
            nameof(LanguageInfo),
            typeof(CultureInfo),
            typeof(LanguageUserControl),
            new PropertyMetadata(null, new PropertyChangedCallback((d, e) => (d as LanguageUserControl)?.UpdateItemText())));

        /// <summary>
        /// Setting the text resolves a culture through LanguageHelper.GetCulture and stores it in
        /// LanguageInfo, whose own callback then refreshes the display.
        /// </summary>
        public static readonly DependencyProperty LanguageTextProperty = DependencyProperty.Register(
            nameof(LanguageText),
            typeof(string),
            typeof(LanguageUserControl),
            new PropertyMetadata(null, new PropertyChangedCallback((d, e) => (d as LanguageUserControl).OnLanguageTextChanged())));

        /// <summary>
        /// Chooses which CultureInfo name fills the long text; None leaves the text empty but still
        /// sets a tooltip.
        /// </summary>
        public enum LongDisplayTypes {
            None,
            DisplayName,
            NativeName,
            EnglishName
        }

        public static readonly DependencyProperty LongDisplayTypeProperty = DependencyProperty.Register(
            nameof(LongDisplayType),
            typeof(LongDisplayTypes),
            typeof(LanguageUserControl),
            new PropertyMetadata(LongDisplayTypes.None, new PropertyChangedCallback((d, e) => (d as LanguageUserControl)?.UpdateItemText())));

        /// <summary>
        /// Chooses the ISO code shown as short text, for example fr or fra for French; None shows
        /// nothing.
        /// </summary>
        public enum ShortDisplayTypes {
            None,
            TwoLetters,
            ThreeLetters
        }

        public static readonly DependencyProperty ShortDisplayTypeProperty = DependencyProperty.Register(
            nameof(ShortDisplayType),
            typeof(ShortDisplayTypes),
            typeof(LanguageUserControl),
            new PropertyMetadata(ShortDisplayTypes.TwoLetters, new PropertyChangedCallback((d, e) => (d as LanguageUserControl)?.UpdateItemText())));

        /// <summary>
        /// Neither this nor ShortTextMargin has a change callback, so changing them never rewrites
        /// the texts set in this class.
        /// </summary>
        public static readonly DependencyProperty UseBgColorProperty = DependencyProperty.Register(
            nameof(UseBgColor),
            typeof(bool),
            typeof(LanguageUserControl),
            new PropertyMetadata(true));

        public static readonly DependencyProperty ShortTextMarginProperty = DependencyProperty.Register(
            nameof(ShortTextMargin),
            typeof(Thickness),
            typeof(LanguageUserControl));

        public LanguageUserControl() {
            InitializeComponent();
        }

        /// <summary>
        /// Set from the template in OnApplyTemplate; null until then, or when the template has no
        /// TextBlock under that name.
        /// </summary>
        public TextBlock LongTextItem { get; private set; }
        public TextBlock ShortTextItem { get; private set; }

        public CultureInfo LanguageInfo
        {
            get => (CultureInfo)GetValue(LanguageInfoProperty);
            set => SetValue(LanguageInfoProperty, value);
        }

        public string LanguageText
        {
            get => (string)GetValue(LanguageTextProperty);
            set => SetValue(LanguageTextProperty, value);
        }

        private void OnLanguageTextChanged() => LanguageInfo = LanguageHelper.GetCulture(LanguageText);

        public LongDisplayTypes LongDisplayType
        {
            get => (LongDisplayTypes)GetValue(LongDisplayTypeProperty);
            set => SetValue(LongDisplayTypeProperty, value);
        }

        public ShortDisplayTypes ShortDisplayType
        {
            get => (ShortDisplayTypes)GetValue(ShortDisplayTypeProperty);
            set => SetValue(ShortDisplayTypeProperty, value);
        }

        public bool UseBgColor
        {
            get => (bool)GetValue(UseBgColorProperty);
            set => SetValue(UseBgColorProperty, value);
        }

        public Thickness ShortTextMargin
        {
            get => (Thickness)GetValue(ShortTextMarginProperty);
            set => SetValue(ShortTextMarginProperty, value);
        }

        /// <summary>
        /// Writes both texts and the control's tooltip together. It returns early while either
        /// template part is missing, so changes made before the template is applied only appear
        /// through the call in OnApplyTemplate.
        /// </summary>
        private void UpdateItemText() {
            if (LongTextItem == null || ShortTextItem == null) {
                return;
            }

            LongTextItem.Text = GetLongText(out var toolTip);
            ShortTextItem.Text = GetShortText();
            ToolTip = toolTip;
        }

        /// <summary>
        /// The tooltip always holds a different name from the one displayed: DisplayName mode gives
        /// NativeName as tooltip, NativeName mode gives DisplayName, EnglishName mode gives
        /// NativeName, and None leaves the text null with DisplayName as tooltip. With no culture,
        /// both the text and the tooltip are null.
        /// </summary>
        private string GetLongText(out string toolTip) {
            toolTip = null;
            var info = LanguageInfo;
            if (info == null) {
                return null;
            }
            switch (LongDisplayType) {
                case LongDisplayTypes.DisplayName:
                    toolTip = info.NativeName;
                    return info.DisplayName;
                case LongDisplayTypes.NativeName:
                    toolTip = info.DisplayName;
                    return info.NativeName;
                case LongDisplayTypes.EnglishName:
                    toolTip = info.NativeName;
                    return info.EnglishName;
                case LongDisplayTypes.None:
                default:
                    toolTip = info.DisplayName;
                    return null;
            }
        }

        /// <summary>
        /// Without a culture, the raw LanguageText is shown, so the control still displays whatever
        /// text it was given.
        /// </summary>
        private string GetShortText() {
            var info = LanguageInfo;
            if (info == null) {
                return LanguageText;
            }
            switch (ShortDisplayType) {
                case ShortDisplayTypes.TwoLetters: return info.TwoLetterISOLanguageName;
                case ShortDisplayTypes.ThreeLetters: return info.ThreeLetterISOLanguageName;
                case ShortDisplayTypes.None:
                default:
                    return null;
            }
        }

        /// <summary>
        /// Looks the parts up by name in the applied template, then refreshes at once so earlier
        /// property values appear.
        /// </summary>
        public override void OnApplyTemplate() {
            base.OnApplyTemplate();
            LongTextItem = Template?.FindName("LongText", this) as TextBlock;
            ShortTextItem = Template?.FindName("ShortText", this) as TextBlock;
            UpdateItemText();
        }
    }
}
