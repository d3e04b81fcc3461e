/*
 * Control that lists an effect's presets. Its command applies the chosen preset to whatever effect
 * is bound to EffectItem when the command runs.
 */
using ImproveFiles.AudioEffects.EffectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace CytaRo.ParamsEditors.AudioEffects
{
    public partial class AudioEffectPresetsControl : UserControl
    {
        public static readonly DependencyProperty EffectItemProperty =
                DependencyProperty.Register(nameof(EffectItem), typeof(Effect), typeof(AudioEffectPresetsControl), new PropertyMetadata(new Effect()));

        public Effect EffectItem
        {
            get => (Effect)GetValue(EffectItemProperty);
            set => SetValue(EffectItemProperty, value);
        }

        public ICommand ApplyPresetCommand { get; }

        public AudioEffectPresetsControl()
        {
            InitializeComponent();
            // Created after InitializeComponent and never replaced, so bindings to this get-only
            // property see one command for the control's lifetime.
            ApplyPresetCommand = new ManagedInterfaces.RelayCommand<Preset>(ApplyPreset);
        }

        /// <summary>
        /// Delegates to the Effect's own ApplyPreset and reads EffectItem at call time, so
        /// rebinding the effect redirects later presets.
        /// </summary>
        private void ApplyPreset(Preset preset) => EffectItem.ApplyPreset(preset);
    }
}
