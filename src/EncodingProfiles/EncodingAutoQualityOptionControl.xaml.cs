/*
 * Gives the inner qualities list a callback that closes this control's popup. The close is queued
 * through UIDispatcher.BeginInvoke instead of running inside the caller.
 */
using System.Windows.Controls;
using BelsaTra.Utils;

namespace CytaRo.EncodingProfiles
{
    public partial class EncodingAutoQualityOptionControl : UserControl
    {
        public EncodingAutoQualityOptionControl()
        {
            InitializeComponent();
            encodingQualitiesListControl.SetClosePopupCallback(CloseAttachedPopup);
        }

        public void CloseAttachedPopup()
        {
            UIDispatcher.BeginInvoke(() =>
            {
                popup.IsOpen = false;
            });
        }
    }
}
