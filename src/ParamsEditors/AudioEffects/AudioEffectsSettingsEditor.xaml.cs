/*
 * Code-behind that only loads the XAML layout for the audio effects settings editor.
 */
using System.Windows;
using System.Windows.Controls;

namespace CytaRo.ParamsEditors.AudioEffects
{
    public partial class AudioEffectsSettingsEditor : UserControl
    {

        public AudioEffectsSettingsEditor()
        {
            InitializeComponent();
        }
    }
}
