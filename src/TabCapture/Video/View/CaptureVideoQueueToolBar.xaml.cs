/*
 * Declares the footer control of an items group with two dependency properties, the recording mode
 * and the video data model, which XAML can bind to.
 */
using Capture;
using ManagedInterfaces;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace CytaRo.TabCapture.Video.View
{
    /// <summary>
    /// Interaction logic for CaptureVideoItemsGroupFooterControl.xaml
    /// </summary>
    public partial class CaptureVideoItemsGroupFooterControl : UserControl
    {
        /// <summary>
        /// Registered with default Undefined and no change callback, so setting the property runs
        /// no code in this class.
        /// </summary>
        public static readonly DependencyProperty RecordingModeProperty = 
            DependencyProperty.Register("RecordingMode", typeof(CaptureRecordingMode), typeof(CaptureVideoItemsGroupFooterControl),
                new UIPropertyMetadata(CaptureRecordingMode.Undefined));
        /// <summary>
        /// Defaults to null, also with no change callback.
        /// </summary>
        public static readonly DependencyProperty CaptureVideoDataModelProperty = 
            DependencyProperty.Register("CaptureVideoDataModel", typeof(ICaptureVideoDataModel), typeof(CaptureVideoItemsGroupFooterControl),
                new UIPropertyMetadata(null));

        /// <summary>
        /// The wrappers only call GetValue and SetValue, because WPF bindings set the value through
        /// the dependency property and bypass the wrapper.
        /// </summary>
        public CaptureRecordingMode RecordingMode
        {
            get { return (CaptureRecordingMode)GetValue(RecordingModeProperty); }
            set { SetValue(RecordingModeProperty, value); }
        }

        public ICaptureVideoDataModel CaptureVideoDataModel
        {
            get { return (ICaptureVideoDataModel)GetValue(CaptureVideoDataModelProperty); }
            set { SetValue(CaptureVideoDataModelProperty, value); }
        }

        public CaptureVideoItemsGroupFooterControl()
        {
            this.InitializeComponent();
        }
    }
}
