/*
 * User control for an audio sample whose code-behind only declares dependency properties. They
 * cover a spectrogram image and background, a selected time range, current and target frequencies,
 * a current level, and a read-only palette brush built from the default spectrogram palette.
 */
using ImproveFiles.Preview;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace CytaRo.ParamsEditors
{
    /// <summary>
    /// Interaction logic for SampleAudioItem.xaml
    /// </summary>
    public partial class SampleAudioItem : UserControl
    {
        #region Dependency properties

        /// <summary>
        /// This is a CLR wrapper only: bindings and styles set the dependency property directly, so
        /// logic added to these accessors would not run for them.
        /// </summary>
        public ImageSource SpectogramSource
        {
            get => (ImageSource)GetValue(SpectogramSourceProperty);
            set => SetValue(SpectogramSourceProperty, value);
        }
        /// <summary>
        /// Defaults to null until a host or binding supplies an image.
        /// </summary>
        public static readonly DependencyProperty SpectogramSourceProperty = DependencyProperty.Register("SpectogramSource", typeof(ImageSource), typeof(SampleAudioItem), new FrameworkPropertyMetadata(null));

        public Brush? SpectogramBackground
        {
            get => (Brush?)GetValue(SpectogramBackgroundProperty);
            set => SetValue(SpectogramBackgroundProperty, value);
        }
        public static readonly DependencyProperty SpectogramBackgroundProperty = DependencyProperty.Register("SpectogramBackground", typeof(Brush), typeof(SampleAudioItem), new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Defaults to 0, while SelectedDurationEnd defaults to 10; no coercion or callback here
        /// relates the two values.
        /// </summary>
        public double SelectedDurationStart
        {
            get => (double)GetValue(SelectedDurationStartProperty);
            set => SetValue(SelectedDurationStartProperty, value);
        }
        public static readonly DependencyProperty SelectedDurationStartProperty = DependencyProperty.Register("SelectedDurationStart", typeof(double), typeof(SampleAudioItem), new FrameworkPropertyMetadata(default(double)));

        public double SelectedDurationEnd
        {
            get => (double)GetValue(SelectedDurationEndProperty);
            set => SetValue(SelectedDurationEndProperty, value);
        }
        public static readonly DependencyProperty SelectedDurationEndProperty = DependencyProperty.Register("SelectedDurationEnd", typeof(double), typeof(SampleAudioItem), new FrameworkPropertyMetadata(10d));

        /// <summary>
        /// CurrentHz and TargetHz both default to 10, and CurrentDb defaults to -130. None of them
        /// has a change callback, so an update only reaches whatever binds to it.
        /// </summary>
        public double CurrentHz
        {
            get => (double)GetValue(CurrentHzProperty);
            set => SetValue(CurrentHzProperty, value);
        }
        public static readonly DependencyProperty CurrentHzProperty = DependencyProperty.Register("CurrentHz", typeof(double), typeof(SampleAudioItem), new FrameworkPropertyMetadata(10d));

        public double CurrentDb
        {
            get => (double)GetValue(CurrentDbProperty);
            set => SetValue(CurrentDbProperty, value);
        }
        public static readonly DependencyProperty CurrentDbProperty = DependencyProperty.Register("CurrentDb", typeof(double), typeof(SampleAudioItem), new FrameworkPropertyMetadata(-130d));

        public double TargetHz
        {
            get => (double)GetValue(TargetHzProperty);
            set => SetValue(TargetHzProperty, value);
        }
        public static readonly DependencyProperty TargetHzProperty = DependencyProperty.Register("TargetHz", typeof(double), typeof(SampleAudioItem), new FrameworkPropertyMetadata(10d));

        /// <summary>
        /// Only this class and its subclasses can set the value, through PaletteBrushPropertyKey;
        /// outside callers and XAML can only read it.
        /// </summary>
        public Brush PaletteBrush
        {
            get => (Brush)GetValue(PaletteBrushProperty);
            protected set => SetValue(PaletteBrushPropertyKey, value);
        }

        /// <summary>
        /// The default brush is created once, at class initialization, and that same instance is
        /// the default for every SampleAudioItem.
        /// </summary>
        protected static readonly DependencyPropertyKey PaletteBrushPropertyKey = DependencyProperty.RegisterReadOnly("PaletteBrush", typeof(Brush), typeof(SampleAudioItem), new FrameworkPropertyMetadata(SpectogramGenerator.BuildGradientBursh(SpectogramPalettes.Default)));
        /// <summary>
        /// Public identifier for reads and bindings; only the key can change the value.
        /// </summary>
        public static readonly DependencyProperty PaletteBrushProperty = PaletteBrushPropertyKey.DependencyProperty;

        #endregion Dependency properties
        public SampleAudioItem()
        {
            InitializeComponent();
        }
    }
}
