/*
 * Control that presents an audio effect's parameters, taking the effect through the bindable
 * EffectItem property.
 */
using ImproveFiles.AudioEffects.EffectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace CytaRo.ParamsEditors.AudioEffects
{
    public partial class AudioEffectParametersControl : UserControl
    {
        /// <summary>
        /// The default Effect is created once in the metadata, so every control that never sets
        /// EffectItem shares that same instance.
        /// </summary>
        public static readonly DependencyProperty EffectItemProperty =
                DependencyProperty.Register(nameof(EffectItem), typeof(Effect), typeof(AudioEffectParametersControl), new PropertyMetadata(new Effect()));

        public Effect EffectItem
        {
            get => (Effect)GetValue(EffectItemProperty);
            set => SetValue(EffectItemProperty, value);
        }

        public AudioEffectParametersControl()
        {
            InitializeComponent();
        }

    }
}
