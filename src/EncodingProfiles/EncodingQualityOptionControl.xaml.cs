/*
 * Hosts a popup of quality choices. The constructor gives CloseAttachedPopup to the child
 * qualities list as its close callback, so a pick there can close this control's popup.
 */
using TormeraComponents;
using System.Windows.Controls;
using BelsaTra.Utils;

namespace CytaRo.EncodingProfiles
{
    /// <summary>
    /// Interaction logic for EncodingQualityOptionControl.xaml
    /// </summary>
    public partial class EncodingQualityOptionControl : UserControl
    {
        public EncodingQualityOptionControl()
        {
            InitializeComponent();
            
            encodingQualitiesListControl.SetClosePopupCallback(CloseAttachedPopup);
        }
        
        public void CloseAttachedPopup()
        {
            UIDispatcher.BeginInvoke(() => { popup.IsOpen = false; });
        }
    }
}
