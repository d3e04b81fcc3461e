/*
 * Header control for an audio effect, exposing its name, description and icon as dependency
 * properties that XAML can bind to. Each property starts as an empty string.
 */
using System.Windows;
using System.Windows.Controls;

namespace CytaRo.ParamsEditors.AudioEffects
{
    public partial class AudioEffectHeaderItem : UserControl
    {
        public static readonly DependencyProperty EffectNameProperty =
            DependencyProperty.Register(nameof(EffectName), typeof(string), typeof(AudioEffectHeaderItem), new PropertyMetadata(string.Empty));

        public static readonly DependencyProperty EffectDescriptionProperty =
            DependencyProperty.Register(nameof(EffectDescription), typeof(string), typeof(AudioEffectHeaderItem), new PropertyMetadata(string.Empty));

        /// <summary>
        /// Typed as object rather than string so it can hold a non-text value such as a geometry
        /// resource, even though its default is an empty string.
        /// </summary>
        public static readonly DependencyProperty IconPathProperty =
            DependencyProperty.Register(nameof(IconPath), typeof(object), typeof(AudioEffectHeaderItem), new PropertyMetadata(string.Empty));

        public string EffectName
        {
            get => (string)GetValue(EffectNameProperty);
            set => SetValue(EffectNameProperty, value);
        }

        public string EffectDescription
        {
            get => (string)GetValue(EffectDescriptionProperty);
            set => SetValue(EffectDescriptionProperty, value);
        }

        public object IconPath
        {
            get => GetValue(IconPathProperty);
            set => SetValue(IconPathProperty, value);
        }

        public AudioEffectHeaderItem()
        {
            InitializeComponent();
        }
    }
}
