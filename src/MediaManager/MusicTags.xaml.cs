using System.Windows.Controls;

namespace CytaRo.MediaManager
{
    /// <summary>
    /// The tag editor of music files; its DataContext is the edited item's MoEditableData.
    /// </summary>
    public partial class MusicTags : UserControl
    {
        public MusicTags()
        {
            InitializeComponent();
        }
    }
}
