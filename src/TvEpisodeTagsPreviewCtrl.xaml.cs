/*
 * Loads the control's XAML-defined layout through InitializeComponent; the code-behind adds no
 * other behavior.
 */
using System.Windows;
using System.Windows.Controls;

namespace CytaRo
{
    /// <summary>
    /// Interaction logic for TvEpisodeTagsPreviewCtrl.xaml
    /// </summary>
    public partial class TvEpisodeTagsPreviewCtrl : UserControl
    {
        public TvEpisodeTagsPreviewCtrl()
        {
            InitializeComponent();
        }
    }
}
