/*
 * Code-behind for the user control hosting the files column table view. It traces component
 * creation and forwards left-button presses on text blocks to the list view's in-place edit
 * feature.
 */
using BelsaTra.BaseServices;
using DebugUtils = BelsaTra.BaseServices.DebugUtils;
using BelsaTra.RSControls;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace CytaRo
{
    public partial class MoFilesColumnTableViewUserCtrl : UserControlEx
    {
        public MoFilesColumnTableViewUserCtrl()
        {
            using (new DebugUtils.ScopedTraceNET("MoFilesColumnTableViewUserCtrl.InitializeComponent"))
                InitializeComponent();
        }

        /// <summary>
        /// Forwards only when the list view reports an edit feature, passing the original sender
        /// and event arguments through.
        /// </summary>
        private void TextBlockMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (listView.ListBoxEditItemFeature != null)
                listView.ListBoxEditItemFeature.TextBlockMouseLeftButtonDown(sender, e);
        }
    }
}
