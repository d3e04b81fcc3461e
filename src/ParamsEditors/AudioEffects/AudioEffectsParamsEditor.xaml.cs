/*
 * Parameters editor for an audio effects job. It takes the profile manager from the base class's
 * business logic, builds its encoding group, and only then hands it to the profile editor control.
 */
using TormeraComponents;
using ImproveFiles;
using ImproveFiles.AudioEffects;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using CytaRo.EncodingProfiles;

namespace CytaRo.ParamsEditors.AudioEffects
{
    public partial class AudioEffectsParamsEditor : ParamsEditorBase
    {
        public AudioEffectsParamsEditor(ImproveFiles.ImprovementJob job) : base(job)
        {
            InitializeComponent();

            // The cast assumes the base class created an audio effects ParamsEditorBs for this
            // job.
            var encodingProfileManager = (BusinessLogic as ImproveFiles.AudioEffects.ParamsEditorBs).ProfileManager;

            // Create Profile group and init profiles
            encodingProfileManager.InitEncodingGroup();

            // Set Encoding Profile Editor
            encodingProfileControl.ProfileManager = encodingProfileManager;
        }
    }
}
