/*
 * A user control that shows a summary of encoding settings. It exposes three dependency properties
 * for XAML binding: the list of settings to display, and two flags that allow the record and
 * download groups. Both flags default to true, so those groups are allowed unless a caller sets
 * them to false. The code-behind holds no logic beyond loading the markup.
 */
using ManagedInterfaces;
using System.Windows;
using System.Windows.Controls;
using System.Collections.Generic;

namespace CytaRo.EncodingProfiles
{
    public partial class EncodingSummaryControl: UserControl
    {
        /// <summary>
        /// The property is typed as List, so replacing items inside the same list instance does not
        /// raise a dependency property change; only assigning a new list does.
        /// </summary>
        public static readonly DependencyProperty GlobalEncodingSummaryListProperty = DependencyProperty.Register(nameof(GlobalEncodingSummaryList), typeof(List<IEncodingSettings>), typeof(EncodingSummaryControl));
        /// <summary>
        /// List item for MethodListBox
        /// </summary>
        public List<IEncodingSettings> GlobalEncodingSummaryList
        {
            get => (List<IEncodingSettings>)GetValue(GlobalEncodingSummaryListProperty);
            set => SetValue(GlobalEncodingSummaryListProperty, value); 
        }

        /// <summary>
        /// The default of true is set in the registration metadata, and a binding or setter can
        /// override it.
        /// </summary>
        public static readonly DependencyProperty IsRecordGroupAllowedProperty = DependencyProperty.Register(nameof(IsRecordGroupAllowed), typeof(bool), typeof(EncodingSummaryControl), new PropertyMetadata(true));
        /// <summary>
        /// By default, the Recording group is hidden when recording is not possible. 
        /// </summary>
        public bool IsRecordGroupAllowed
        {
            get => (bool)GetValue(IsRecordGroupAllowedProperty);
            set => SetValue(IsRecordGroupAllowedProperty, value);
        }

        public static readonly DependencyProperty IsDownloadGroupAllowedProperty = DependencyProperty.Register(nameof(IsDownloadGroupAllowed), typeof(bool), typeof(EncodingSummaryControl), new PropertyMetadata(true));
        /// <summary>
        /// By default, the Download group is hidden when downloading is not possible. 
        /// </summary>
        public bool IsDownloadGroupAllowed
        {
            get => (bool)GetValue(IsDownloadGroupAllowedProperty);
            set => SetValue(IsDownloadGroupAllowedProperty, value);
        }

        public EncodingSummaryControl()
        {
            InitializeComponent();
        }
    }
}
