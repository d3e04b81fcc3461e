/*
 * Code-behind for a user control whose only logic is loading its XAML-defined content through
 * InitializeComponent.
 */
using CytaRo.TabCapture.Shared.View.InfoBox;
using System.Windows;
using System.Windows.Controls;

namespace CytaRo.TabCapture.Video.View.InfoBox
{
    /// <summary>
    /// Interaction logic for VideoInfoBoxControl.xaml
    /// </summary>
    public partial class VideoInfoBoxControl : UserControl
    {
        #region Constructor
        public VideoInfoBoxControl()
        {
            this.InitializeComponent();
        }

        #endregion
    }
}
