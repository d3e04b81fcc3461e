/*
 * Keeps a typed reference to the header's view model, updated as the data context changes.
 */
using CytaRo.TabCapture;
using CytaRo.TabCapture.Audio;
using CytaRo.TabCapture.Audio.ViewModel;
using CytaRo.TabCapture.Common;
using CytaRo.TabCapture.Video.View;
using Microsoft.WindowsAPICodePack.Dialogs;
using BelsaTra;
using BelsaTra.RSControls;
using BelsaTra.Utils;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace CytaRo.TabCapture.Audio.View
{
    /// <summary>
    /// Interaction logic for TabCaptureAudioHeaderControl.xaml
    /// </summary>
    public partial class TabCaptureAudioHeaderControl : UserControl
    {
        /// <summary>
        /// Starts as null. It holds the last DataContext that was a CaptureAudioBaseViewModel and
        /// keeps that value when the context later becomes null or changes to another type.
        /// </summary>
        CaptureAudioBaseViewModel baseViewModel = null;

        public TabCaptureAudioHeaderControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The as-cast yields null for any other type, so only a matching view model replaces the
        /// stored reference. A null DataContext leaves the field unchanged.
        /// </summary>
        private void Control_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (this.DataContext != null)
            {
                var viewModel = this.DataContext as CaptureAudioBaseViewModel;
                if (viewModel != null)
                {
                    this.baseViewModel = viewModel;
                }
            }
        }

        private void UserControlEx_DragEnter(object sender, DragEventArgs e)
        {

        }

        private void UserControlEx_Drop(object sender, DragEventArgs e)
        {

        }

        private void SearchFieldControl_TextChanged(object sender, RoutedEventArgs e)
        {

        }
    }
}
