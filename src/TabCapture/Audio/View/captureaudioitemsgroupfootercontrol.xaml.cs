/*
 * A WPF footer control for a group of captured audio items, whose only code is four dependency
 * properties that XAML can bind and style: the group name, the item count, the recording mode and
 * an audio data model. Their defaults are null, 0, Speakers and null. The CLR properties only wrap
 * GetValue and SetValue. Bindings, styles and animations write the dependency properties directly,
 * so any logic put in these wrappers would be skipped. The constructor only loads the XAML.
 */
using System.Windows;
using Capture;
using System.Windows.Controls;

namespace CytaRo.TabCapture.Audio.View
{
    public partial class CaptureAudioItemsGroupFooterControl : UserControl
    {
        #region Public Fields

        /// <summary>
        /// The registered name "GroupName" must match the CLR property name, or XAML bindings and
        /// setters will not resolve to this property.
        /// </summary>
        public static readonly DependencyProperty GroupNameProperty =
            DependencyProperty.Register(
                "GroupName",
                typeof(string),
                typeof(CaptureAudioItemsGroupFooterControl),
                new UIPropertyMetadata(null));

        /// <summary>
        /// The default is 0 and not null, because the default value must fit the registered type
        /// int. A null default would make registration throw.
        /// </summary>
        public static readonly DependencyProperty ItemsInGroupProperty =
            DependencyProperty.Register(
                "ItemsInGroup",
                typeof(int),
                typeof(CaptureAudioItemsGroupFooterControl),
                new UIPropertyMetadata(0));

        /// <summary>
        /// Speakers is the mode reported until a binding or setter supplies another value.
        /// </summary>
        public static readonly DependencyProperty RecordingModeProperty =
            DependencyProperty.Register(
                "RecordingMode",
                typeof(CaptureRecordingMode),
                typeof(CaptureAudioItemsGroupFooterControl),
                new UIPropertyMetadata(CaptureRecordingMode.Speakers));

        public static readonly DependencyProperty CaptureAudioDataModelProperty =
            DependencyProperty.Register(
                "CaptureAudioDataModel",
                typeof(ICaptureAudioDataModel),
                typeof(CaptureAudioItemsGroupFooterControl),
                new UIPropertyMetadata(null));

        #endregion Public Fields

        #region Public Properties

        public string GroupName
        {
            // Keep this getter and setter to a plain GetValue and SetValue. WPF calls those
            // directly, so extra code here would not run for bound values.
            get { return (string)GetValue(GroupNameProperty); }
            set { SetValue(GroupNameProperty, value); }
        }

        public int ItemsInGroup
        {
            get { return (int)GetValue(ItemsInGroupProperty); }
            set { SetValue(ItemsInGroupProperty, value); }
        }

        public CaptureRecordingMode RecordingMode
        {
            get { return (CaptureRecordingMode)GetValue(RecordingModeProperty); }
            set { SetValue(RecordingModeProperty, value); }
        }

        public ICaptureAudioDataModel CaptureAudioDataModel
        {
            get { return (ICaptureAudioDataModel)GetValue(CaptureAudioDataModelProperty); }
            set { SetValue(CaptureAudioDataModelProperty, value); }
        }

        #endregion Public Properties

        #region Public Constructors

        public CaptureAudioItemsGroupFooterControl()
        {
            InitializeComponent();
        }

        #endregion Public Constructors
    }
}
